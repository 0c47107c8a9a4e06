/*
 * Shows a Unity rewarded video on request and, when the viewer watches it to the end, starts one
 * of three timed boosts on the game component found on the "stats" object. ShowRewardedAd stores
 * the requested boost index, and HandleShowResult reads it once the ad callback fires. An ad that
 * is not ready, is skipped or fails calls the canvas error display instead. Each boost changes a
 * game field, schedules its own reset with Invoke, and starts a countdown that reschedules itself
 * every second. Start must have run first, since it fetches both components and the seconds
 * suffix.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour
{
    /// <summary>
    /// Set by ShowRewardedAd and read later in HandleShowResult; 0, 1 and 2 select a boost, and any
    /// other value lets a finished ad end without one.
    /// </summary>
    private int index; //que texto activara, si el de 5 segundos no lo activara.
    private GameObject stats;      //por si se oculta su hijo
    private game info; //script game
    private canvas canvas;
    
    private int seconds00;   //segundos del primer boton
    private int seconds150;   //segundos del segundo boton 
    private int seconds50;
    public Text textSeconds00;  //texto del primer boton
    public Text textSeconds150;  //texto del segundo boton
    public Text textSeconds50;

    public static SystemLanguage systemLanguage;
    private string language;
    private string secsString;

    private void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);

        stats = GameObject.Find("stats");
        info = stats.GetComponent<game>();

        canvas = stats.GetComponent<canvas>();
        language = Application.systemLanguage.ToString();

        if(language.Equals("Spanish"))
        {
            secsString = " segs";
        }
        else
        {
            secsString = " secs";
        }
    }

    public void ShowRewardedAd(int index)
    {
        // Kept in a field because the result arrives later through the callback, which receives
        // only the ShowResult.
        this.index = index;
        Debug.Log("The ad was successfully requested.");
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            canvas.showError();
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                
                Debug.Log("The ad was successfully shown.");

                if (index==0)
                {
                    MaximizeGrowth();
                    // Countdowns decrement before displaying, so setting 30 shows 29 at once, then
                    // one less each second, reaching 0 after about 29 s; endMaximize clears the
                    // text at 30 s.
                    seconds00 = 30;
                    showSeconds00();
                }
                else if(index ==1)
                {
                    increaseProfit();
                    seconds150 = 60;
                    showSeconds150();
                }
                else if(index ==2)
                {
                    reducePrice();
                    seconds50 = 60;
                    showSeconds50();
                }
                
                break;
            case ShowResult.Skipped:
                // Skipped ads grant nothing and use the same error display as an ad that was not
                // ready.
                Debug.Log("The ad was skipped before reaching the end.");
                canvas.showError();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                canvas.showError();
                break;
        }
    }

    //INSTAGROW
    private void MaximizeGrowth()
    {
        // Addtime stays 0 until endMaximize sets it back to 1 after 30 seconds; changeTimeAd is
        // called after each of these assignments.
        info.Addtime = 0;
        info.changeTimeAd();
        Invoke("endMaximize", 30.0f);
    }

    //MAXIMIZE GROWTH
    private void endMaximize()
    {
        info.Addtime = 1;
        info.changeTimeAd();
        textSeconds00.text = string.Empty;
    }

    private void showSeconds00()
    {
        seconds00--;
        textSeconds00.text = "00:00 " + seconds00 + secsString;

        if (seconds00 == 0)
        {
            CancelInvoke("showSeconds00");
        }
        else
        {
            Invoke("showSeconds00", 1.0f);
        }
    }

    //150%
    private void increaseProfit()
    {
        // Profit holds 0.5 for 60 seconds and endProfit restores 0; the 60 matches seconds150 set
        // in HandleShowResult, so the label is cleared when the effect ends.
        info.Profit = 0.5f;
        Invoke("endProfit", 60.0f);
    }

    private void endProfit()
    {
        textSeconds150.text = string.Empty;
        info.Profit = 0;
    }

    private void showSeconds150()
    {
        seconds150--;
        textSeconds150.text = "+150%" + seconds150 + secsString;

        if (seconds150 == 0)
        {
            CancelInvoke("showSeconds150");

        }
        else { Invoke("showSeconds150", 1.0f); }

    }

    //1/2 PRICE

    private void reducePrice()
    {
        // Same pattern as increaseProfit: Reduce is 0.5 for 60 seconds, then endReduce sets it to
        // 0 and clears the label.
        info.Reduce = 0.5f;
        Invoke("endReduce", 60.0f);
    }

    private void endReduce()
    {
        textSeconds50.text = string.Empty;
        info.Reduce = 0;
    }

    private void showSeconds50()
    {
        seconds50--;
        textSeconds50.text = "-50%" + seconds50 +secsString;

        if (seconds50 == 0)
            CancelInvoke("showSeconds50");
        else
            Invoke("showSeconds50", 1.0f);

    }

}
