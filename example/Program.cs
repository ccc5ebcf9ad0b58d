/*
 * Builds the title scene by hand and then plays it as a user would. Engine state is cleared, the
 * scene is loaded, and each GameObject is made with its components, with the scripts' fields wired
 * to the objects they use, as a scene file would. Active objects have already run Awake when
 * AddComponent returns, so only Start, which runs in the first played frame, sees the wired
 * fields. The run then alternates direct calls to the scripts' handlers with Engine.Play, and
 * prints the observed state after each step.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the title scene: lays its objects out, plays frames and presses buttons
/// as a player would.
/// </summary>
public static class Program
{
    static GameObject Obj(string name, bool active = true)
    {
        // A new GameObject starts active. SetActive(false) here, before any component is added,
        // stops AddComponent from running Awake until the object is activated, and keeps
        // GameObject.Find from returning the object.
        GameObject o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    public static void Main()
    {
        // Clears objects, PlayerPrefs and stored server rows left by any earlier run in the
        // process, so every PlayerPrefs read starts at 0 or empty and LoadScene has nothing left
        // to destroy.
        Engine.Clear();
        SceneManager.LoadScene("TitleScene");

        GameObject bgm = Obj("Bgm_Title");
        bgm.AddComponent<CriAtomSource>();
        bgm.AddComponent<BgmTitle>();

        GameObject bonusPopUp = Obj("LoginBonusPopUp", false);
        bonusPopUp.AddComponent<Animator>();
        GameObject tutorialPopUp = Obj("TutorialPopUp", false);
        tutorialPopUp.AddComponent<Animation>();
        GameObject login = Obj("LoginBonus");
        login.AddComponent<CriAtomSource>();
        LoginBonusScript loginBonus = login.AddComponent<LoginBonusScript>();
        loginBonus._LoginBonus = bonusPopUp;
        loginBonus._Tutorial = tutorialPopUp;

        GameObject scrollbar = Obj("TutorialScrollbar");
        scrollbar.AddComponent<Scrollbar>();
        GameObject creditPopUp = Obj("CreditPopUp", false);
        creditPopUp.AddComponent<Animation>();
        TutorialPopUp tutorial = Obj("Tutorial").AddComponent<TutorialPopUp>();
        tutorial._SlideMeter = scrollbar;
        tutorial._LeftUINone = Obj("LeftUINone");
        tutorial._RightUINone = Obj("RightUINone");
        tutorial._TutorialPopUp = tutorialPopUp;
        tutorial._CreditPopUp = creditPopUp;

        GameObject ticketPopUp = Obj("TicketPopUp", false);
        ticketPopUp.AddComponent<Animation>();
        GameObject ticketText = Obj("TicketText");
        ticketText.AddComponent<Text>();
        TicketPopUp ticket = Obj("Ticket").AddComponent<TicketPopUp>();
        ticket._TicketPopUp = ticketPopUp;
        ticket._TextObj = ticketText;
        ticket._StartClose = Obj("StartClose", false);
        ticket._OffButton = Obj("OffButton", false);
        TicketScript tickets = Obj("TicketScript").AddComponent<TicketScript>();

        Obj("UIButtonManager").AddComponent<UIButtonManager>();

        GameObject player = Obj("TitlePlayer");
        player.AddComponent<Animator>();
        player.AddComponent<Animation>();
        player.AddComponent<TitleAnimeScrip>();

        GameObject fade = Obj("Fade");
        fade.AddComponent<Image>();
        fade.AddComponent<CommonFadeScript>();

        void Show(string step)
        {
            Console.WriteLine("== " + step);
            Console.WriteLine("   tickets: " + PlayerPrefs.GetInt("ItemTicketKey")
                + ", scrollbar: " + scrollbar.GetComponent<Scrollbar>().value.ToString("0.000")
                + ", login bonus shown: " + bonusPopUp.activeSelf
                + ", tutorial shown: " + tutorialPopUp.activeSelf
                + ", ticket popup shown: " + ticketPopUp.activeSelf + " \"" + ticketText.GetComponent<Text>().text + "\""
                + ", scene: " + SceneManager.GetActiveScene().name);
        }

        // Math.Round(1 * 60) gives 60 frames. The first of them runs Start on each awoken
        // behaviour of an active object.
        Engine.Play(1f);
        Show("1 s played");

        loginBonus.onLoginBonusClose();
        Engine.Play(0.5f);
        Show("onLoginBonusClose");

        tutorial.onRightUIPush();
        Engine.Play(0.6f);
        tutorial.onRightUIPush();
        Engine.Play(0.6f);
        Show("onRightUIPush twice");

        // No Play follows this call, so the printout shows only what the handler does at once,
        // including the first step of any coroutine it starts.
        ticket.onTicketButton();
        Show("onTicketButton");

        tickets.onTicketStart();
        Show("onTicketStart");
        Engine.Play(1f);
        Show("1 s later");
    }
}
