/*
 * Shows one live value in a UI Text, chosen by the GameObject's name: moves left, score, level,
 * target progress, lives, gems, boost counts or the target description. FixedUpdate rewrites the
 * text every physics step from static level data, game singletons and PlayerPrefs. The label is
 * fetched once in Start. The moves label also turns red and plays its Animation when ten or fewer
 * moves remain in a running game, and goes back to white with the animation stopped above ten.
 */
using UnityEngine;
using UnityEngine.UI;


public class Counter : MonoBehaviour
{
  private Text label;
  private void Start()
  {
    label = GetComponent<Text>();
  }
  private void FixedUpdate()
  {
    if (this.name == "Moves")
    {
      if (LevelData.LimitAmount > 0)
      {
        // Shows one less than the stored amount, so a LimitAmount of 5 reads "4".
        label.text = string.Empty + (LevelData.LimitAmount - 1);
      }
      else
      {
        // Zero or negative limits leave the label blank.
        label.text = string.Empty;
      }
      // This also holds at zero or below, so the warning stays on once moves run out.
      if ((LevelData.LimitAmount <= 10) && GamePlay.Instance.GameStatus == GameState.Running)
      {
        label.color = Color.red;
        
        // Play only when idle, so the clip is not restarted every physics step.
        if (!this.GetComponent<Animation>().isPlaying)
        {
          this.GetComponent<Animation>().Play();
        }
      }
      if ((LevelData.LimitAmount > 10) && GamePlay.Instance.GameStatus == GameState.Running && this.GetComponent<Animation>().isPlaying)
      {
        label.color = Color.white;
        this.GetComponent<Animation>().Stop();
      }
    }
    if (this.name == "Scores" || this.name == "Score")
    {
      label.text = string.Empty + mainscript.Instance.Score;
    }
    if (this.name == "Level")
    {
      // PlayerPrefs.GetInt gives 0 when the key was never saved.
      label.text = string.Empty + PlayerPrefs.GetInt("OpenLevel");
    }
    if (this.name == "Target")
    {
      // The count is clamped, so 7 of a 5 target reads "5/5" and a negative count reads "0/5".
      label.text = string.Empty + Mathf.Clamp(mainscript.Instance.TargetCounter2, 0, LevelData.target_num) + "/" + LevelData.target_num;
    }
    if (this.name == "Lifes")
    {
      label.text = string.Empty + InitScriptName.InitScript.Instance.GetLife();
    }
    if (this.name == "Gems")
    {
      label.text = string.Empty + InitScriptName.InitScript.Gems;
    }
    if (this.name == "10BallsBoost")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.TenBallsBoost);
    }
    if (this.name == "ThreeBallsBoost")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.ShowThreeBall);
    }
    if (this.name == "ShowMoreWay")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.ShowMoreWay);
    }
    if (this.name == "LockDevil")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.LockDevil);
    }
    if (this.name == "LockDead")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.LockDead);
    }
    if (this.name == "RainBow")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.rainbow);
    }
    if (this.name == "ShowMoreWay")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.ShowMoreWay);
    }
    if (this.name == "Dragon")
    {
      label.text = string.Empty + GetPlus(InitScriptName.InitScript.Instance.dragon);
    }
    if (this.name == "TargetDescription")
    {
      label.text = string.Empty + GetTarget();
    }
  }
	
  /// <summary>
  /// A positive count is shown as its number; zero or less shows "+".
  /// </summary>
  private string GetPlus(int boostCount)
  {
    if (boostCount > 0)
    {
      return string.Empty + boostCount;
    }
    return "+";
  }
	
  private string GetTarget()
  {
    if (Application.loadedLevelName == "map")
    {
      return "Clear the top";
    }
    return "Clear the top";
  }
}
