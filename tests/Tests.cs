/*
 * Drives a saved game through the scene host and checks both what the player sees and what the
 * game's formulas return. Start builds a fresh scene from a space-separated list of saved values,
 * after fixing the culture, the random seed and the ad answer, and sends console output to a log.
 * Play then hands commands such as "wait 10" or "canvas.toStore" to the host, in order. Jobs
 * covers panels, store buttons, sprites, ads, the chest and texts, while GameRules covers prices,
 * values, growth times, upgrade costs, short money strings and loading.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's stand-in is one static scene: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the example's scene with a saved game, and plays the player's lines through the example.
public abstract class Player
{
    /// <summary>
    /// Tests search it for lines such as "sound: open" or "sound: Sell"; a second Start in one test
    /// keeps writing to the same log.
    /// </summary>
    protected StringWriter log = new StringWriter();

    /// <summary>
    /// saved holds key=value pairs such as "Level=2 money=70"; splitting with RemoveEmptyEntries
    /// lets "" mean a game with nothing saved.
    /// </summary>
    protected void Start(string saved, string culture = "en-US")
    {
        // Set before the scene is built, so every text and number string uses it: es-ES writes
        // 1500 as "1,50K", en-US as "1.50K".
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // A fixed seed makes chest timing, position and reward repeat from run to run.
        UnityEngine.Random.InitState(7);
        // The answer is static, so a test that set "Skipped" or "Failed" would otherwise leak into
        // the next one.
        Advertisement.answer = "Finished";
        Console.SetOut(log);
        Host.Build(saved.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// Each line is one host command; nothing is checked between lines.
    /// </summary>
    protected static void Play(params string[] lines)
    {
        foreach (var line in lines)
            Host.Do(line);
    }

    /// <summary>
    /// Objects are looked up by name on every call, so after a second Start these accessors reach
    /// the new scene.
    /// </summary>
    protected static T Stats<T>() => GameObject.Find("stats").GetComponent<T>();
    protected static game info => Stats<game>();
    protected static canvas ui => Stats<canvas>();
    protected static chest box => GameObject.Find("chest").GetComponent<chest>();
    protected static bool On(Button button) => button.GetComponent<CanvasGroup>().interactable;
    /// <summary>
    /// Null when the image has no sprite, which several tests expect.
    /// </summary>
    protected static string SpriteName(Image image) => image.sprite?.name;
}

public class Jobs : Player
{
    [Theory]
    [InlineData("es-ES", "Mejoras Generales", "Costo: 300", "Tiempo: ???", "Vendidos: 4", "Ganancias totales: 1,50K", "Compra la siguiente especie por 10,00K", "00:00 29 segs")]
    [InlineData("en-US", "General upgrades", "Cost: 300", "Time: ???", "Sold: 4", "Total income: 1.50K", "Buy the next specie for 10.00K", "00:00 29 secs")]
    public void TextsFollowTheLanguage(string culture, string title, string cost2, string time3, string sold0, string income, string buy, string countdown)
    {
        // Level 2 makes the next species cost 100 * 10^2 = 10000, shown as "10.00K"; species 2
        // costs 300 with no upgrades.
        Start("Level=2 soldFish0=4 totIncome=1500", culture);
        var texts = Stats<allTexts>();
        Play("wait 0.2");
        // Every public Text field of allTexts must have been given some text.
        Assert.DoesNotContain(typeof(allTexts).GetFields().Where(f => f.FieldType == typeof(Text)), f => ((Text)f.GetValue(texts)).text == null);
        Assert.Equal(new[] { title, cost2, time3, sold0, income, buy },
            new[] { texts.titleStore.text, texts.cost[2].text, texts.time[3].text, texts.sold[0].text, texts.totIncome.text, texts.buyMessage.text });
        texts.buyMessage.text = "";
        Play("allTexts.nextMessage", "Ads.ShowRewardedAd 0");
        Assert.Equal(buy, texts.buyMessage.text);
        Assert.Equal(countdown, Stats<Ads>().textSeconds00.text);
    }

    /// <summary>
    /// Active panels and close buttons, named in scene order and joined by spaces.
    /// </summary>
    static string Shown() => string.Join(" ", SceneManager.objects.Where(o => o.active && (o.name.StartsWith("panel") || o.name.StartsWith("Close"))).Select(o => o.name));

    [Fact]
    public void PanelsOpenOneAtATime()
    {
        Start("");
        foreach (var panel in new[] { "Store", "Stats", "Info", "Boosts", "Settings", "Store" })
        {
            Play("canvas.to" + panel);
            // Boosts and Settings come with Close2, the others with Close.
            Assert.Equal("panel" + panel + (panel is "Boosts" or "Settings" ? " Close2" : " Close"), Shown());
        }
        Play("canvas.closePanel");
        Assert.Equal("", Shown());
        foreach (var panel in new[] { "Store", "Stats", "Info", "Boosts", "Settings" })
        {
            // Pressing the same panel twice leaves nothing shown.
            Play("canvas.to" + panel, "canvas.to" + panel);
            Assert.Equal("", Shown());
        }
        // Six opens in the first loop plus the five first presses in the second make 11 open
        // sounds.
        Assert.Equal((11, 5), (log.ToString().Split("sound: open").Length - 1, log.ToString().Split("sound: close").Length - 1));
        Play("canvas.showError");
        Assert.Equal("panelError", Shown());
        Play("canvas.closeError", "canvas.toStore", "canvas.showNext");
        Assert.Equal("panelNextLevel Close", Shown());
        Play("canvas.closeNext");
        Assert.Equal("Close", Shown());
    }

    [Fact]
    public void StoreFollowsTheMoney()
    {
        Start("Level=1 money=70");
        Play("canvas.toStore");
        // With money 70 at level 1: add 10, space 50, species 0 time 50 and price 60 are
        // affordable; free money 200, next level 1000, species 0 value 80 and species 1 time 300
        // are not.
        Assert.Equal(new[] { true, true, false, false, true, false, true, false },
            new[] { On(ui.add), On(ui.incSpace), On(ui.incFreeMoney), On(ui.nextLevel), On(ui.reduceTime[0]), On(ui.increaseIncome[0]), On(ui.reducePrice[0]), On(ui.reduceTime[1]) });
        info.money = 1000;
        // Buttons update only when a command runs, so a panel is opened after money changes.
        Play("canvas.toStats");
        Assert.True(On(ui.incFreeMoney) && On(ui.nextLevel) && On(ui.okNextLevel) && On(ui.increaseIncome[0]));
        Assert.Equal("1.00K", info.moneyText.text);
    }

    [Fact]
    public void AddNeedsThePriceLessReduceAndRoomInTheTank()
    {
        Start("money=5");
        Play("canvas.toStore");
        Assert.False(On(ui.add));
        // Reduce halves the cost of adding, 10 * 0.5 = 5, which money 5 covers.
        info.Reduce = 0.5f;
        Play("canvas.toStats");
        Assert.True(On(ui.add));
        // Ten fish fill a tank whose capacity is 10 + 10 * 0 with no tank upgrade.
        info.numFish = 10;
        Play("canvas.changeSelected");
        Assert.False(On(ui.add));
    }

    [Fact]
    public void TopLevelsAreSoldOut()
    {
        // Level 9 is the last species; the time upgrade of species 0 at 8 counts as sold out,
        // while the value upgrade of species 1 at 8 does not.
        Start("Level=9 upgrade0=9 upgrade2=9 upgrade3=8 upgrade14=8");
        Play("canvas.toStore");
        Assert.All(new[] { ui.nextLevel, ui.incSpace, ui.incFreeMoney, ui.reduceTime[0] }, b => Assert.Equal("soldOut", SpriteName(b.image)));
        Assert.All(new[] { info.lvlCost, info.incSpace, info.fMoneyCost, info.rtText[0] }, t => Assert.False(t.enabled));
        Assert.Null(SpriteName(ui.increaseIncome[1].image));
        Assert.True(info.iiText[1].enabled);
    }

    [Fact]
    public void UnlockedAndSelectedSpeciesAreMarked()
    {
        Start("Level=1");
        Play("wait 0.1");
        Assert.Equal(new[] { "sSprite0", "fSprite1", null, "SRTStore1", null },
            new[] { SpriteName(ui.spFish[0].image), SpriteName(ui.spFish[1].image), SpriteName(ui.spFish[2].image), SpriteName(ui.RTStore[1]), SpriteName(ui.RTStore[2]) });
        Assert.True(On(ui.spFish[1]) && !On(ui.spFish[2]));
        info.setFish = 1;
        Play("canvas.changeSelected");
        Assert.Equal(new[] { "fSprite0", "sSprite1", "buy1" }, new[] { SpriteName(ui.spFish[0].image), SpriteName(ui.spFish[1].image), SpriteName(ui.add.image) });
        info.level = 2;
        Play("canvas.changeAvailability");
        Assert.True(On(ui.spFish[2]));
        Assert.Equal(new[] { "SRTStore2", "SIIStore2", "SRPStore2" }, new[] { SpriteName(ui.RTStore[2]), SpriteName(ui.IIStore[2]), SpriteName(ui.RPStore[2]) });
    }

    [Fact]
    public void NoticeShowsWhenTheNextSpeciesIsAffordable()
    {
        // Money 100 equals the level 0 cost of 100, so the notice shows; at 99 it is gone after a
        // few seconds.
        Start("money=100");
        Play("wait 0.1");
        Assert.True(ui.available.gameObject.active);
        Assert.Equal("unlockedSprites0", SpriteName(ui.availableNext));
        info.money = 99;
        Play("wait 3");
        Assert.False(ui.available.gameObject.active);

        Start("money=100");
        Play("canvas.setVarUnlocked 1", "wait 0.1");
        Assert.True(ui.available.gameObject.active);
        Assert.Null(SpriteName(ui.availableNext));
    }

    [Fact]
    public void WallpaperAndColliderFitTheScreen()
    {
        Start("");
        var wallpaper = ui.wallpaper.transform.localScale;
        var collider = ui.collider.transform.localScale;
        Assert.Equal((5.625f, 10f, 5.0625f, 2.25f), (wallpaper.x, wallpaper.y, collider.x, collider.y));
    }

    [Fact]
    public void RewardedAdsBoostForAWhile()
    {
        // Ads 0, 1 and 2 give instant growth, +150% value (15 * 1.5 = 22.5) and half price (10 *
        // 0.5 = 5).
        Start("");
        var ads = Stats<Ads>();
        Play("wait 0.2", "Ads.ShowRewardedAd 0", "Ads.ShowRewardedAd 1", "Ads.ShowRewardedAd 2");
        Assert.Equal((0f, 22.5, 5.0), (info.getTime(0), info.getIncome(0), info.getPrice(0) * (1 - info.Reduce)));
        Assert.Equal("Time: 0 secs", Stats<allTexts>().time[0].text);
        // At 29 s instant growth has almost run out, while the other two boosts still show 30 s
        // left.
        Play("wait 29");
        Assert.Equal(new[] { "00:00 0 secs", "+150%30 secs", "-50%30 secs" }, new[] { ads.textSeconds00.text, ads.textSeconds150.text, ads.textSeconds50.text });
        Play("wait 1");
        Assert.Equal((5f, ""), (info.getTime(0), ads.textSeconds00.text));
        Play("wait 30");
        // Thirty more seconds end the other two boosts too: value returns to 15 and Reduce to 0.
        Assert.Equal((15.0, 0f, "", ""), (info.getIncome(0), info.Reduce, ads.textSeconds150.text, ads.textSeconds50.text));
    }

    [Theory]
    [InlineData("NotReady")]
    [InlineData("Skipped")]
    [InlineData("Failed")]
    public void AnAdNotWatchedOpensTheError(string answer)
    {
        Start("");
        Advertisement.answer = answer;
        // Not ready, skipped or failed, the ad opens the error panel and leaves growth time
        // unchanged.
        Play("Ads.ShowRewardedAd 0");
        Assert.True(ui.panelError.active);
        Assert.Equal(1f, info.Addtime);
    }

    /// <summary>
    /// Samples the chest every 10 s for 1000 s and counts how often it is showing.
    /// </summary>
    int Shows(string saved)
    {
        Start(saved);
        int shows = 0;
        for (int i = 0; i < 100; i++)
        {
            Play("wait 10");
            shows += box.cofre.active ? 1 : 0;
        }
        return shows;
    }

    [Fact]
    public void ChestPopsUpLessAsTheLevelRises()
    {
        Start("");
        // The first chest appears at exactly 10 s and is hidden again by 11.5 s.
        Play("wait 9.9");
        Assert.False(box.cofre.active);
        Play("wait 0.1");
        Assert.True(box.cofre.active);
        Assert.InRange(box.cofre.transform.position.x, Screen.width * 0.3f, Screen.width);
        Play("wait 1.4");
        Assert.False(box.cofre.active);
        // Level 9 still shows a chest, but at most a quarter as often as level 0.
        Assert.InRange(Shows("Level=9"), 1, Shows("Level=0") / 4);
    }

    [Fact]
    public void TouchingTheChestPaysAShareOfThePrice()
    {
        Start("Level=1");
        var reward = box.cofre.GetComponent<chestReward>();
        Play("wait 10", "chestReward.OnPointerEnter");
        // The bounds are 20% and 70% of species 1's price of 60.
        Assert.InRange(info.money, 12, 42);
        // Money starts at 0, so the reward is also the whole of the saved total income.
        Assert.Equal((info.money, info.money.ToString()), (info.totIncome, PlayerPrefs.GetString("totIncome")));
        Assert.Contains("sound: Sell", log.ToString());
        Assert.Equal((true, info.convertNumber(info.money), box.cofre.transform.position), (reward.chestText.enabled, reward.chestText.text, reward.chestText.transform.position));
        Play("wait 1");
        Assert.False(reward.chestText.enabled);
        var paid = info.money;
        Play("chestReward.OnSelect");
        Assert.True(info.money > paid);
        paid = info.money;
        // By 11.4 s a second select pays nothing and the log reports the hidden object.
        Play("wait 0.4", "chestReward.OnSelect");
        Assert.Equal(paid, info.money);
        Assert.Contains("which is hidden", log.ToString());
    }
}

public class GameRules : Player
{
    [Fact]
    public void PriceValueAndTimeFollowUpgradesAndBoosts()
    {
        Start("Level=1 upgrade24=2 upgrade14=1 upgrade4=1");
        // Species 1: price 60 * 0.9^2 = 48.6, value 90 * 1.1 = 99, time 8 * 0.9 = 7.2.
        Assert.Equal((10, 15, 5f), (info.getPrice(0), info.getIncome(0), info.getTime(0)));
        Assert.Equal(48.6, info.getPrice(1), 6);
        Assert.Equal(99, info.getIncome(1), 6);
        Assert.Equal(7.2f, info.getTime(1));
        info.Profit = 0.5f;
        info.Addtime = 0;
        info.Reduce = 0.5f;
        // Reduce does not enter getPrice; Profit 0.5 gives 99 * 1.5 = 148.5 and Addtime 0 gives 0.
        Assert.Equal(48.6, info.getPrice(1), 6);
        Assert.Equal(148.5, info.getIncome(1), 6);
        Assert.Equal(0f, info.getTime(1));
    }

    [Fact]
    public void NextLevelsCostMore()
    {
        Start("");
        Assert.Equal(new double[] { 100, 50, 200, 50, 80, 60, 10 },
            new[] { info.LevelCost, info.SpaceCost, info.freeMoneyCost, info.getRTArray(0), info.getIIArray(0), info.getRPArray(0), info.maxCap });
        Start("Level=2 upgrade0=2 upgrade2=2 upgrade3=2 upgrade13=2 upgrade23=2");
        // Two levels of each upgrade multiply every first cost by 2^2 = 4, the level cost is 100 *
        // 10^2 and capacity is 10 + 20.
        Assert.Equal(new double[] { 10000, 200, 800, 200, 320, 240, 30 },
            new[] { info.LevelCost, info.SpaceCost, info.freeMoneyCost, info.getRTArray(0), info.getIIArray(0), info.getRPArray(0), info.maxCap });
    }

    [Fact]
    public void MoneyIsWrittenShort()
    {
        Start("");
        var numbers = new[] { 0, 12.5, 999.99, 999.999, 1000, 1234567, 999999999, 2.5e12, 5e15 };
        // 999.999 rounds to 1000.00 and so becomes "1.00K"; past T there is no larger unit, so
        // 5e15 stays at "5000.00T".
        Assert.Equal(new[] { "0", "12.5", "999.99", "1.00K", "1.00K", "1.23M", "1.00B", "2.50T", "5000.00T" }, numbers.Select(info.convertNumber));
    }

    [Fact]
    public void SavedGameIsReadAtStart()
    {
        Start("Level=3 money=1234.5 totIncome=99 totSpent=7 numFish=4 upgrade0=2");
        Assert.Equal((3, 1234.5, 99.0, 7.0, 4, 30), (info.level, info.money, info.totIncome, info.totSpent, info.numFish, info.maxCap));
        // Start saves the level cost at once: level 3 gives 100 * 10^3.
        Assert.Equal("100000", PlayerPrefs.GetString("levelCost"));
        Start("");
        Assert.Equal((0, 0.0, 0), (info.level, info.money, info.numFish));
        Assert.Equal("100", PlayerPrefs.GetString("levelCost"));
    }
}
