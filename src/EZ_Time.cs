using System.Collections;
using UnityEngine;
using System;

/// <summary>
/// Fetches a time string from a URL and parses it. Callers wait for isReady or noInternet.
/// </summary>
public static class EZ_Time
{
  public static float timeout = 5.0f;
  public static DateTime myDateTime;
  public static bool noInternet;
  public static bool isReady;

  public static IEnumerator GetServerTime(string url)
  {
    isReady = false;
    WWW link = new WWW(url);

    // Unscaled time, so the timeout still elapses while timeScale is zero. It counts from the request,
    // so a server that never answers gives noInternet too; a failed request gives it at once.
    float startTime = Time.unscaledTime;
    noInternet = false;
    while (link.error != null || !link.isDone)
    {
      if (link.error != null || Time.unscaledTime - timeout > startTime)
      {
        noInternet = true;
        break;
      }
			
      yield return new WaitForEndOfFrame();
    }

    if (!noInternet)
    {
      // Throws on text DateTime cannot parse, which leaves isReady false.
      myDateTime = DateTime.Parse(link.text);

      isReady = true;
    }
		
    yield return new WaitForEndOfFrame();
  }
}
