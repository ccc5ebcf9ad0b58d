/*
 * Tests the title and menu scripts: music objects across scene loads, sound-effect cues, scene
 * buttons with their load delays, button and fade animations, the daily login bonus, tutorial
 * pages, tickets, the ad-reward timer and outfit choice. Most tests arrange PlayerPrefs and
 * objects, call a handler, then advance time with Engine.Play to check the state before and after
 * a delay. ActiveScene reads the active scene's name. Where a new load must be seen, the tests
 * first reset it with LoadScene("").
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleTests : EngineTest
{
    static string ActiveScene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Packs the current local date into one integer as year, month and day digits. Today - 1 is a
    /// smaller value, which the tests use as an earlier login.
    /// </summary>
    static int Today => DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;

    static GameObject TitleBgm() => Obj("Bgm_Title", typeof(CriAtomSource), typeof(BgmTitle));

    [Fact]
    public void TitleMusicIsKeptAcrossScenesAndPlaysAgain()
    {
        // The first title music object is still found after OptionScene loads.
        GameObject first = TitleBgm();
        SceneManager.LoadScene("OptionScene");
        Assert.Same(first, GameObject.Find("Bgm_Title"));

        // Returning to the title with the key set destroys the new copy, plays the kept one again
        // and resets the key to 0.
        PlayerPrefs.SetInt("TitleShopBgmKey", 1);
        SceneManager.LoadScene("TitleScene");
        GameObject second = TitleBgm();

        Assert.True(second == null);
        Assert.Equal(CriAtomSource.Status.Playing, first.GetComponent<CriAtomSource>().status);
        Assert.Equal(0, PlayerPrefs.GetInt("TitleShopBgmKey"));

        // TitleBgmStop destroys its own object.
        first.GetComponent<BgmTitle>().TitleBgmStop();
        Assert.True(first == null);
    }

    [Fact]
    public void ShopAndRankingStopsRaiseTheKeyAndUserMusicNeedsNoName()
    {
        CriAtomSource title = TitleBgm().GetComponent<CriAtomSource>();
        // Both sources are started first so each stop call has something to stop.
        title.Play();
        BgmStopManager stop = Make<BgmStopManager>("BgmStop");
        stop._StopAudio = Obj("ShopBgm", typeof(CriAtomSource));
        stop._StopAudio.GetComponent<CriAtomSource>().Play();
        Engine.Play(1 / 60f);

        // TitleBgmStop stops the title source, PlayTitleBgm stops the shop source and sets the key
        // to 1, and StopTitleBgm sets the key back to 0.
        stop.TitleBgmStop();
        Assert.Equal(CriAtomSource.Status.Stop, title.status);
        stop.PlayTitleBgm();
        Assert.Equal(CriAtomSource.Status.Stop, stop._StopAudio.GetComponent<CriAtomSource>().status);
        Assert.Equal(1, PlayerPrefs.GetInt("TitleShopBgmKey"));
        stop.StopTitleBgm();
        Assert.Equal(0, PlayerPrefs.GetInt("TitleShopBgmKey"));

        // Stopping shop or ranking music raises the key. It is reset between the two calls so the
        // second check stands on its own.
        Make<BgmShop>("Shop", typeof(CriAtomSource)).ShopBgmStop();
        Assert.Equal(1, PlayerPrefs.GetInt("TitleShopBgmKey"));
        PlayerPrefs.SetInt("TitleShopBgmKey", 0);
        Make<BgmRanking>("Ranking", typeof(CriAtomSource)).RankingBgmStop();
        Assert.Equal(1, PlayerPrefs.GetInt("TitleShopBgmKey"));

        // Two user music objects are made, one before and one after a player name is stored; only
        // the nameless one plays.
        CriAtomSource nameless = Obj("UserBgm", typeof(CriAtomSource), typeof(BgmUser)).GetComponent<CriAtomSource>();
        Engine.Play(1 / 60f);
        PlayerPrefs.SetString("PlayerNameKey", "Wen");
        CriAtomSource named = Obj("UserBgm", typeof(CriAtomSource), typeof(BgmUser)).GetComponent<CriAtomSource>();
        Engine.Play(1 / 60f);
        Assert.Equal(CriAtomSource.Status.Playing, nameless.status);
        Assert.Equal(CriAtomSource.Status.Stop, named.status);
    }

    [Fact]
    public void EachSoundEffectPlaysItsOwnCue()
    {
        // Cue names are set by hand on the fields so each handler's cue can be told apart.
        CriSoundManager sounds = Make<CriSoundManager>("Se", typeof(CriAtomSource));
        sounds._CueSheet = "CueSheet_UI";
        sounds._SeUICommon = "Common";
        sounds._SeUICancel = "Cancel";
        sounds._SeUIPause = "Pause";
        sounds._SeUITutorial = "Tutorial";
        UISeGameStart start = Make<UISeGameStart>("SeGameStart", typeof(CriAtomSource));
        Engine.Play(1 / 60f);

        CriAtomSource source = sounds.GetComponent<CriAtomSource>();
        foreach ((Action press, string cue) in new (Action, string)[] {
            (sounds.onCommonSe, "Common"), (sounds.onCancelSe, "Cancel"),
            (sounds.onPauseSe, "Pause"), (sounds.onTutorialSe, "Tutorial") })
        {
            // Stopping first means the Playing status comes from this press.
            source.Stop();
            press();
            Assert.Equal(CriAtomSource.Status.Playing, source.status);
            // The source carries the sheet and cue of the last press.
            Assert.Equal("CueSheet_UI/" + cue, source.cueSheet + "/" + source.cueName);
        }

        start.onStartSe();
        CriAtomSource startSource = start.GetComponent<CriAtomSource>();
        Assert.Equal(CriAtomSource.Status.Playing, startSource.status);
        Assert.Equal("CueSheet_UI/Se_UI_03", startSource.cueSheet + "/" + startSource.cueName);
        // The start sound object survives loading GameScene and is destroyed between 2.9 s and 3
        // s.
        SceneManager.LoadScene("GameScene");
        Engine.Play(2.9f);
        Assert.False(start == null);
        Engine.Play(0.1f);
        Assert.True(start == null);

        // EventResultSe plays the result object's source.
        CriAtomSource result = Make<SePlayResult>("Result", typeof(CriAtomSource)).GetComponent<CriAtomSource>();
        result.GetComponent<SePlayResult>().EventResultSe();
        Assert.Equal(CriAtomSource.Status.Playing, result.status);
    }

    [Fact]
    public void ButtonsLoadTheirScenesAfterTheWait()
    {
        UIButtonManager buttons = Obj("UIButtonManager", typeof(UIButtonManager)).GetComponent<UIButtonManager>();

        // The start button waits: nothing has loaded at 0.7 s, GameScene is active by 0.8 s, and
        // the key is raised to 1.
        buttons.onStartButton();
        Engine.Play(0.7f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Engine.Play(0.1f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("TitleShopBgmKey"));

        // A new manager handles the shop button, and OptionScene is active after 0.8 s.
        buttons = Obj("UIButtonManager", typeof(UIButtonManager)).GetComponent<UIButtonManager>();
        buttons.onShopButton();
        Engine.Play(0.8f);
        Assert.Equal("OptionScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OtherButtonsReachTheirScenesPopupsAndQuit()
    {
        foreach ((Action<UIButtonManager> press, string scene) in new (Action<UIButtonManager>, string)[] {
            (b => b.onTitleButton(), "TitleScene"), (b => b.onScoreButton(), "ScoreScene"),
            (b => b.onRankingButton(), "RankingScene"), (b => b.onPowerButton(), "PowerScene"),
            (b => b.onTicketStart(), "GameScene") })
        {
            // Clears the active scene so each press must load its own scene within 0.8 s.
            SceneManager.LoadScene("");
            press(Make<UIButtonManager>("UIButtonManager"));
            Engine.Play(0.8f);
            Assert.Equal(scene, ActiveScene);
        }
        // With time paused, the pause-menu title button sets timeScale back to 1 at once, and
        // TitleScene loads after the wait.
        Time.timeScale = 0;
        Make<UIButtonManager>("UIButtonManager").onPauseTitleButton();
        Assert.Equal(1f, Time.timeScale);
        Engine.Play(0.8f);
        Assert.Equal("TitleScene", ActiveScene);

        UIButtonManager buttons = Make<UIButtonManager>("UIButtonManager");
        GameObject help = Put(buttons, "_HelpPopUp", false);
        GameObject credit = Put(buttons, "_CreditPopUp", false);
        buttons.onHelpButton();
        buttons.onCreditButton();
        Assert.True(help.activeSelf && credit.activeSelf);
        // Quitting is seen through the log line it writes.
        Assert.Contains("Application.Quit", Log(buttons.onGameFixButton));
    }

    [Fact]
    public void PressedButtonShakesThenEndsAtOne()
    {
        ButtonAnimeManager anime = Make<ButtonAnimeManager>("ButtonAnime");
        // Eight buttons are made, one for each handler from ButtonAnime00 to ButtonAnime07.
        anime._UIButton = new GameObject[8];
        for (int i = 0; i < 8; i++) anime._UIButton[i] = Obj("Button" + i, typeof(RectTransform));

        for (int i = 0; i < 8; i++)
        {
            typeof(ButtonAnimeManager).GetMethod("ButtonAnime0" + i).Invoke(anime, null);
            Transform button = anime._UIButton[i].transform;
            bool moved = false;
            // 36 frames of 1/60 s make 0.6 s in all. Within that time the scale must leave 1 at
            // some point and be back at exactly 1 at the end.
            for (int frame = 0; frame < 36; frame++)
            {
                Engine.Play(1 / 60f);
                moved |= button.localScale.x != 1;
            }
            Assert.True(moved);
            Assert.Equal((1f, 1f), (button.localScale.x, button.localScale.y));
        }
    }

    [Fact]
    public void FadeImageFadesOutThenBackInOnPush()
    {
        CommonFadeScript fade = Make<CommonFadeScript>("Fade", typeof(Image));
        Image image = fade.GetComponent<Image>();

        // Half a second fades the image nearly to clear and turns its object off. A push turns it
        // back on and fades it to nearly opaque in another half second.
        Engine.Play(0.5f);
        Assert.True(image.color.a < 0.01f);
        Assert.False(fade.gameObject.activeSelf);

        fade.PushFadeOut();
        Engine.Play(0.5f);
        Assert.True(fade.gameObject.activeSelf);
        Assert.True(image.color.a >= 0.99f);
    }

    LoginBonusScript LoginBonus()
    {
        LoginBonusScript login = Make<LoginBonusScript>("LoginBonus", typeof(CriAtomSource));
        login._LoginBonus = Obj("BonusPopUp", typeof(Animator));
        login._LoginBonus.SetActive(false);
        login._Tutorial = Obj("Tutorial");
        login._Tutorial.SetActive(false);
        return login;
    }

    [Fact]
    public void NewDayGrantsATicketAndTheTutorialShowsOnce()
    {
        // A last login one day back counts as a new day.
        PlayerPrefs.SetInt("LastLoginKey", Today - 1);
        LoginBonusScript login = LoginBonus();

        // By 0.6 s the ticket count is 1, the bonus sound is playing and the popup is shown.
        Engine.Play(0.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ItemTicketKey"));
        Assert.Equal(CriAtomSource.Status.Playing, login.GetComponent<CriAtomSource>().status);
        Assert.True(login._LoginBonus.activeSelf);

        // The first close shows the tutorial and sets the animator's OutAnime bool; the popup goes
        // inactive within 0.3 s.
        login.onLoginBonusClose();
        Assert.True(login._Tutorial.activeSelf);
        Assert.True(login._LoginBonus.GetComponent<Animator>().GetBool("OutAnime"));
        Engine.Play(0.3f);
        Assert.False(login._LoginBonus.activeSelf);

        // A second close hides the tutorial again.
        login.onLoginBonusClose();
        Assert.False(login._Tutorial.activeSelf);
    }

    [Fact]
    public void SameDayGrantsNothing()
    {
        // On the same day, after a second no ticket has been given and the popup stays hidden.
        PlayerPrefs.SetInt("LastLoginKey", Today);
        LoginBonusScript login = LoginBonus();

        Engine.Play(1f);

        Assert.Equal(0, PlayerPrefs.GetInt("ItemTicketKey"));
        Assert.False(login._LoginBonus.activeSelf);
    }

    [Fact]
    public void TutorialPagesStepAndArrowsHideAtTheEnds()
    {
        TutorialPopUp tutorial = Make<TutorialPopUp>("Tutorial");
        Scrollbar bar = Put(tutorial, "_SlideMeter", true, typeof(Scrollbar)).GetComponent<Scrollbar>();
        GameObject left = Put(tutorial, "_LeftUINone", false);
        GameObject right = Put(tutorial, "_RightUINone", false);
        GameObject popUp = Put(tutorial, "_TutorialPopUp", true, typeof(Animation));
        GameObject credit = Put(tutorial, "_CreditPopUp", true, typeof(Animation));
        Engine.Play(1 / 60f);
        // Starting the tutorial moves the bar to the first page from wherever it was.
        bar.value = 0.5f;
        tutorial.onStartTutorial();
        Assert.Equal(0f, bar.value);

        // Presses one arrow, waits for the slide and checks the page to three decimals. It then
        // lets both arrow handlers set the blocked-arrow overlays: the left one shows only on the
        // first page and the right one only on the last.
        void Push(Action press, float page)
        {
            press();
            Engine.Play(0.6f);
            Assert.Equal(page, bar.value, 3);
            tutorial.LeftUIClose();
            tutorial.RightUIClose();
            Assert.Equal(page == 0, left.activeSelf);
            Assert.Equal(page == 1, right.activeSelf);
        }
        // There are four pages, at 0, 0.334, 0.667 and 1; pressing past either end keeps the bar
        // where it is.
        Push(tutorial.onLeftUIPush, 0);
        Push(tutorial.onRightUIPush, 0.334f);
        Push(tutorial.onRightUIPush, 0.667f);
        Push(tutorial.onRightUIPush, 1);
        Push(tutorial.onRightUIPush, 1);
        Push(tutorial.onLeftUIPush, 0.667f);
        Push(tutorial.onLeftUIPush, 0.334f);
        Push(tutorial.onLeftUIPush, 0);

        // Both close handlers play the drop clip, and both objects are off after 0.15 s.
        tutorial.onClosePopUpPush();
        tutorial.onCreditClosePopUpPush();
        Assert.True(popUp.GetComponent<Animation>().IsPlaying("Dialog_Down@Animation"));
        Assert.True(credit.GetComponent<Animation>().IsPlaying("Dialog_Down@Animation"));
        Engine.Play(0.15f);
        Assert.False(popUp.activeSelf || credit.activeSelf);
    }

    [Fact]
    public void TicketPopUpShowsTheCountAndTheRewardLimit()
    {
        TicketPopUp ticket = Make<TicketPopUp>("Ticket");
        GameObject popUp = Put(ticket, "_TicketPopUp", false, typeof(Animation));
        Text text = Put(ticket, "_TextObj", true, typeof(Text)).GetComponent<Text>();
        GameObject cover = Put(ticket, "_StartClose", false);
        GameObject off = Put(ticket, "_OffButton", false);
        Engine.Play(1 / 60f);

        // Three tickets show as "03", with the cover and the off button hidden.
        PlayerPrefs.SetInt("ItemTicketKey", 3);
        ticket.onTicketButton();
        Assert.True(popUp.activeSelf);
        Assert.Equal("03", text.text);
        Assert.False(cover.activeSelf || off.activeSelf);

        // With no tickets and 5 ad rewards taken, the count shows "00" and the cover and off
        // button appear.
        PlayerPrefs.SetInt("ItemTicketKey", 0);
        PlayerPrefs.SetInt("AdReWardNumberKey", 5);
        ticket.onTicketButton();
        Assert.Equal("00", text.text);
        Assert.True(cover.activeSelf && off.activeSelf);

        ticket.onTicketClose();
        Assert.True(popUp.GetComponent<Animation>().IsPlaying("Dialog_Close@Animation"));
        Engine.Play(0.3f);
        Assert.False(popUp.activeSelf);

        // An ad day in the past resets the reward count to 0 and hides the off button on the next
        // open.
        PlayerPrefs.SetInt("AdLastLoginKey", Today - 1);
        ticket.onTicketButton();
        Assert.Equal(0, PlayerPrefs.GetInt("AdReWardNumberKey"));
        Assert.False(off.activeSelf);
    }

    [Fact]
    public void TimerAtZeroClearsTheAdRewardCount()
    {
        GameObject timer = Obj("Timer", typeof(TimerScript));
        GameObject text = Obj("TimerText", typeof(Text));
        // The text object is a child of the timer object.
        text.transform.parent = timer.transform;
        GameObject off = Obj("OffButton");
        TimerScript script = timer.GetComponent<TimerScript>();
        // Zero minutes and two seconds: after 2.1 s the timer shows "00:00", clears the reward
        // count and hides the off button.
        Engine.Set(script, "minute", 0);
        Engine.Set(script, "seconds", 2f);
        Engine.Set(script, "_OffButton", off);
        PlayerPrefs.SetInt("AdReWardNumberKey", 5);

        Engine.Play(2.1f);

        Assert.Equal(0, PlayerPrefs.GetInt("AdReWardNumberKey"));
        Assert.False(off.activeSelf);
        Assert.Equal("00:00", text.GetComponent<Text>().text);
    }

    [Fact]
    public void TicketIsTakenAndTheGameLoadsASecondLater()
    {
        TicketScript tickets = Make<TicketScript>("TicketScript");
        PlayerPrefs.SetInt("ItemTicketKey", 2);

        // One ticket is taken at once, and GameScene loads after a full second, not at 0.9 s.
        tickets.onTicketStart();
        Assert.Equal(1, PlayerPrefs.GetInt("ItemTicketKey"));
        Engine.Play(0.9f);
        Assert.Equal("", ActiveScene);
        Engine.Play(0.1f);
        Assert.Equal("GameScene", ActiveScene);

        // Retry takes the last ticket and loads PowerScene.
        Make<TicketScript>("TicketScript").onTicketRetry();
        Engine.Play(1f);
        Assert.Equal(0, PlayerPrefs.GetInt("ItemTicketKey"));
        Assert.Equal("PowerScene", ActiveScene);

        tickets = Make<TicketScript>("TicketScript");
        // The on and off handlers set LimitTime to 1 and 0.
        tickets.onOnTicket();
        Assert.Equal(1, PlayerPrefs.GetInt("LimitTime"));
        tickets.onOffTicket();
        Assert.Equal(0, PlayerPrefs.GetInt("LimitTime"));
    }

    [Fact]
    public void NoTicketTakesNothingAndLoadsNoScene()
    {
        TicketScript tickets = Make<TicketScript>("TicketScript");

        // With zero tickets, neither handler takes a ticket or loads a scene within 1.5 s.
        tickets.onTicketStart();
        tickets.onTicketRetry();
        Engine.Play(1.5f);

        Assert.Equal(0, PlayerPrefs.GetInt("ItemTicketKey"));
        Assert.Equal("", ActiveScene);
    }

    [Fact]
    public void OutfitChoiceSwapsButtonsAndDressesTheTitleCharacter()
    {
        ChangeDressUp dress = Make<ChangeDressUp>("Dress");
        GameObject[] wear = new GameObject[4], back = new GameObject[4];
        for (int n = 1; n <= 3; n++)
        {
            wear[n] = Put(dress, "_DressUpButton0" + n, true);
            back[n] = Put(dress, "_BackButton0" + n, false);
        }

        for (int n = 1; n <= 3; n++)
        {
            // DressUp0n stores outfit n, hides only that outfit's wear button and shows its back
            // button. DefaultChange0n sets the outfit to 0 and swaps the two buttons back.
            typeof(ChangeDressUp).GetMethod("DressUp0" + n).Invoke(dress, null);
            Assert.Equal(n, PlayerPrefs.GetInt("AvaTypeKey"));
            for (int k = 1; k <= 3; k++) Assert.Equal(k != n, wear[k].activeSelf);
            Assert.True(back[n].activeSelf);
            typeof(ChangeDressUp).GetMethod("DefaultChange0" + n).Invoke(dress, null);
            Assert.Equal(0, PlayerPrefs.GetInt("AvaTypeKey"));
            Assert.True(wear[n].activeSelf);
            Assert.False(back[n].activeSelf);
        }

        // Outfit 2 selects the animator controller named below and sets AvaWalk on the first
        // frame; onJump starts the Animation component.
        PlayerPrefs.SetInt("AvaTypeKey", 2);
        TitleAnimeScrip title = Make<TitleAnimeScrip>("TitlePlayer", typeof(Animator), typeof(Animation));
        Engine.Play(1 / 60f);
        Animator animator = title.GetComponent<Animator>();
        Assert.Equal("Titleplayer-marin@Controller", animator.runtimeAnimatorController.name);
        Assert.True(animator.GetBool("AvaWalk"));
        title.onJump();
        Assert.True(title.GetComponent<Animation>().isPlaying);
    }
}
