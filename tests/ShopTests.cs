/*
 * Checks two shop features against the scene that Scene.New builds: the video ad reward, granted
 * only when the ad result is Finished, and the sale markup that Shop applies to the PAY_Managaer
 * prices, which opening the shop again must not raise further.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ShopTests
{
    [Fact]
    public void VideoAdClickGrantsTheRewardOfAFinishedVideoOnly()
    {
        Scene.New();
        Scene.Add<StartAdmob>("admob");
        var ad = Scene.Add<VideoAdClick>("video");
        // Lives start at zero and gems are read first, so the rewards of the two clicks show as
        // exact values after one frame each.
        InitScriptName.InitScript.Lifes = 0;
        int gems = InitScriptName.InitScript.Gems;
        ad.adClick(0);
        Engine.Frame();
        ad.adClick(1);
        Engine.Frame();
        Assert.Equal((1, gems + 10), (InitScriptName.InitScript.Lifes, InitScriptName.InitScript.Gems));
        try
        {
            // Advertisement.result is static and outlives this test, so finally sets it back to
            // Finished even when the assertion fails.
            Advertisement.result = ShowResult.Skipped;
            ad.adClick(0);
            Engine.Frame();
            Assert.Equal(1, InitScriptName.InitScript.Lifes);
        }
        finally
        {
            Advertisement.result = ShowResult.Finished;
        }
    }

    [Fact]
    public void ShopRaisesItsPricesDuringASale()
    {
        foreach (int sale in new[] { 1, 0 })
        {
            Scene.New();
            game_controller.current.sale = sale;
            game_controller.current.proportion = 15;
            // The shop stays inactive until its price list and Group are set, so Shop wakes with
            // both in place.
            GameObject shop = Scene.Inactive("shop");
            shop.AddComponent<PAY_Managaer>().price = new[] { 99, 50 };
            Transform group = new GameObject("group").transform;
            for (int i = 0; i < 3; i++)
            {
                Transform item = Scene.Child(group).transform;
                for (int c = 0; c < 4; c++) Scene.Child(item);
                item.GetChild(3).gameObject.SetActive(false);
                for (int c = 0; c < 3; c++) Scene.Child(item.GetChild(3)).AddComponent<TextMeshProUGUI>();
            }
            shop.AddComponent<Shop>().Group = group;
            shop.SetActive(true);
            // Opened again, the shop raises nothing more.
            shop.SetActive(false);
            shop.SetActive(true);
            Transform first = group.GetChild(1);
            // Sale prices are 15 percent higher, truncated: 99 × 1.15 = 113.85 → 113 and 50 × 1.15
            // = 57.5 → 57.
            Assert.Equal(sale == 1 ? new[] { 113, 57 } : new[] { 99, 50 }, shop.GetComponent<PAY_Managaer>().price);
            Assert.Equal((sale == 0, sale == 1), (first.GetChild(2).gameObject.activeSelf, first.GetChild(3).gameObject.activeSelf));
            Assert.Equal(sale == 1 ? "15 113" : " ", first.GetChild(3).GetChild(0).GetComponent<TextMeshProUGUI>().text + " " + first.GetChild(3).GetChild(2).GetComponent<TextMeshProUGUI>().text);
        }
    }
}
