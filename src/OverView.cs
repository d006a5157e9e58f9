/*
 * Shows the end-of-run result panel. UpdateOverInfo fills the stat texts and stores the coin and
 * experience values. Show, ShowPanel or btnCancelActive then choose which of imgCrashed, imgOver
 * and imgBroken is visible, set the title and call CluAni. CluAni runs UIAni, which slides the
 * stat images in, counts up the coins and runs LevelChange, with the buttons locked until it ends.
 * The rest positions and title size captured in Start are the targets of those tweens.
 */
using System.Collections;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OverView : ViewMono
{
    /// <summary>
    /// Each constant must equal a button GameObject's name, because HandButton switches on btn.name
    /// and ViewMono keys ButtonDict by that name.
    /// </summary>
    public const string btnNext = "btnNext";
    public const string btnLevel = "btnLevel";
    public const string btnMenu = "btnMenu";
    public const string btnRestart = "btnRestart";
    public const string btnRank = "btnRank";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";
    public const string btnCancel = "btnCancel";
    public const string btnFree = "btnFree";
    public const string btnClose = "btnClose";
    public const string btnRate2 = "btnRate2";

    public GameObject load;
    //单效果ui动画中的位置
    Vector3 imgDisPos, imgMissPos, imgHighSpeedPos, imgTotalCoinsPos, imgAwardPos;

    /// <summary>
    /// txtTitleSize is the title's laid-out font size, read in Start and used as the end value of
    /// the title shrink; coinsTemp is the coin total from UpdateOverInfo that UIAni counts up to.
    /// </summary>
    int txtTitleSize, coinsTemp;

    /// <summary>
    /// These keys must match child object names exactly, since indexing ImgDict or TextDict with a
    /// missing key throws KeyNotFoundException.
    /// </summary>
    private string imgCrashed = "imgCrashed";
    private string imgBroken = "imgBroken";
    private string imgOver = "imgOver";
    private string imgDis = "imgDis";
    private string imgMiss = "imgMiss";
    private string imgHighSpeed = "imgHighSpeed";
    private string imgTotalCoins = "imgTotalCoins";
    private string imgAward = "imgAward";
    private string imgLevel = "imgLevel";
    private string txtMiss = "txtMiss";
    private string txtScore = "txtScore";
    private string txtDistance = "txtDistance";
    private string txtHighSpeed = "txtHighSpeed";
    private string txtCoins = "txtCoins";
    private string txtTitle = "txtTitle";
    private string txtdisc = "txtdisc";
    private string txtmissc = "txtmissc";
    private string txthightspeedc = "txthightspeedc";
    private string txtAwardc = "txtAwardc";
    private string txtLevel = "txtLevel";

    /// <summary>
    /// Level and experience before and after the run, copied from OverArgs and turned by UIAni into
    /// bar fractions and a level-up count.
    /// </summary>
    int lastLevel, currentLevel;
    float lastExp, lastNeedExp, currentExp, currentNeedExp;
    [HideInInspector]
    public Image imgRate;
    protected override void Awake()
    {
        base.Awake();
        // Runs after base.Awake so ImgDict is already filled; the presenter is attached only once
        // the dictionaries exist.
        imgRate = ImgDict["imgRate"];
        this.gameObject.AddComponent<OverViewPresenter>();
    }

    void Start()
    {
        // Records each stat image's laid-out position; UIAni shifts the images by Screen.width and
        // tweens them back to these points, so they must be read before any animation moves them.
        imgDisPos = ImgDict[imgDis].transform.position;
        imgMissPos = ImgDict[imgMiss].transform.position;
        imgHighSpeedPos = ImgDict[imgHighSpeed].transform.position;
        imgTotalCoinsPos = ImgDict[imgTotalCoins].transform.position;
        imgAwardPos = ImgDict[imgAward].transform.position;
        txtTitleSize = TextDict[txtTitle].fontSize;
    }

    protected override bool HandButton(GameObject btn)
    {
        // The base returns true when OnSendMessage has no listener, so in that case every button
        // here is ignored, including btnMenu and btnClose, which send no message.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case btnCancel:
                btnCancelActive();
                break;
            case btnFree:
                OnSendMessage(ViewEvent.FreeCoins);
                break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank);
                break;
            case btnNext:
                OnSendMessage(ViewEvent.Next);
                break;
            case btnMenu:
                SceneManager.LoadScene(0);
                break;
            case btnRestart:
                OnSendMessage(ViewEvent.Restart);
                break;
            case btnLevel:
                OnSendMessage(ViewEvent.Achievement);
                break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate);
                break;
            case btnShare:
                OnSendMessage(ViewEvent.Share);
                break;
            case btnClose:
                imgRate.gameObject.SetActive(false);
                break;
            case btnRate2:
                OnSendMessage(ViewEvent.Rate);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2);
                break;

        }
        return true;
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        // imgBroken is turned on before Show() runs the failure animation; only the win branch of
        // Show(bool, bool) turns it off.
        ImgDict[imgBroken].gameObject.SetActive(true);
        Show();
    }

    public void btnCancelActive()
    {
        // Swaps the crashed image for the over image, then plays the loss animation, which leaves
        // btnNext disabled when it ends.
        ImgDict[imgCrashed].gameObject.SetActive(false);
        ImgDict[imgOver].gameObject.SetActive(true);
        CluAni(false);
        SoundManager.Instance.PlayAudio(MusicName.Failed);
    }
    //数据传入
    public void UpdateOverInfo(OverArgs oa)
    {
        // Distance and top speed are rounded to one decimal (12.36 becomes 12.4), while the score
        // is cast to int, truncating 9.9 to 9.
        TextDict[txtDistance].text = Math.Round(oa.dis, 1).ToString();
        TextDict[txtdisc].text = (oa.disCoins).ToString();
        TextDict[txtHighSpeed].text = Math.Round(oa.highSpeed, 1).ToString();
        TextDict[txthightspeedc].text = (oa.highSpeedCoins).ToString();
        TextDict[txtScore].text = ((int)oa.score).ToString();
        TextDict[txtAwardc].text = (oa.awardCoins).ToString();
        TextDict[txtMiss].text = (oa.miss).ToString();
        TextDict[txtmissc].text = (oa.missCoins).ToString();
        TextDict["txtCurrentLevel"].text = (oa.currentMapID).ToString();
        TextDict["txtHighLevel"].text = (oa.highLevel).ToString();

        TextDict[txtLevel].text = (oa.currentLevel).ToString();

        // These values are only stored here. UIAni reads the level values as soon as it starts,
        // but reads coinsTemp about 1.2 s later, so the coin count picks up an update made in
        // between.
        coinsTemp = oa.coins;
        lastLevel = oa.lastLevel;
        lastExp = oa.lastExp;
        lastNeedExp = oa.lastNeedExp;
        currentLevel = oa.currentLevel;
        currentExp = oa.currentExp;
        currentNeedExp = oa.currentNeedExp;
    }

    public void Show(bool isWin, bool isTimeOver)
    {
        // Activates the root directly rather than through ShowPanel, so ShowPanel's imgBroken step
        // is skipped.
        ViewObject.SetActive(true);
        if (isWin)
        {
            ImgDict[imgCrashed].gameObject.SetActive(false);
            ImgDict[imgOver].gameObject.SetActive(true);
            ImgDict[imgBroken].gameObject.SetActive(false);

            TextDict[txtTitle].text = "COMPLETE";

            // Set true here, but UIAni disables it at once and re-enables it with its win argument
            // only when the animation ends.
            ButtonDict[btnNext].interactable = true;
            CluAni(true);
            SoundManager.Instance.PlayAudio(MusicName.Success);
        }
        else
        {
            SoundManager.Instance.PlayAudio(MusicName.Failed);
            // A time-out shows imgOver and animates at once. A crash shows imgCrashed with no
            // animation, and the animation starts only when btnCancelActive swaps the images.
            if (isTimeOver)
            {
                ImgDict[imgOver].gameObject.SetActive(true);
                ImgDict[imgCrashed].gameObject.SetActive(false);
                CluAni(false);
            }
            else
            {
                ImgDict[imgCrashed].gameObject.SetActive(true);
                ImgDict[imgOver].gameObject.SetActive(false);
            }

            TextDict[txtTitle].text = "FAILED";

            ButtonDict[btnNext].interactable = false;
        }
        SoundManager.Instance.StopBGM();

    }

    public void Show()
    {
        // The result is always a loss, so btnNext stays locked, because CluAni(false) finishes by
        // setting it to false.
        ButtonDict[btnNext].interactable = false;
        ImgDict[imgOver].gameObject.SetActive(true);
        CluAni(false);

        TextDict[txtTitle].text = "FAILED";
        GameMgr.Instance.GamePause(false);
    }


    #region//UI动画
    private void CluAni(bool win)
    {
        StartCoroutine(UIAni(win));
    }
    private IEnumerator UIAni(bool win)
    {
        // Every result button is locked for the whole animation; btnCancel, btnFree, btnClose and
        // the game buttons keep their state.
        ButtonDict[btnNext].interactable = false;
        ButtonDict[btnLevel].interactable = false;
        ButtonDict[btnMenu].interactable = false;
        ButtonDict[btnRestart].interactable = false;
        ButtonDict[btnRank].interactable = false;
        ButtonDict[btnRate].interactable = false;
        ButtonDict[btnShare].interactable = false;

        //动画初始化
        ImgDict[imgDis].rectTransform.position = new Vector3(imgDisPos.x + Screen.width, imgDisPos.y, imgDisPos.z);
        // Together with the line above, the images are pushed one screen width off to alternate
        // sides (dis, highSpeed and totalCoins to the right; miss and award to the left), so each
        // slides in from its own side.
        ImgDict[imgMiss].rectTransform.position = new Vector3(imgMissPos.x - Screen.width, imgMissPos.y, imgMissPos.z);
        ImgDict[imgHighSpeed].rectTransform.position = new Vector3(imgHighSpeedPos.x + Screen.width, imgHighSpeedPos.y, imgHighSpeedPos.z);
        ImgDict[imgAward].rectTransform.position = new Vector3(imgAwardPos.x - Screen.width, imgAwardPos.y, imgAwardPos.z);
        ImgDict[imgTotalCoins].rectTransform.position = new Vector3(imgTotalCoinsPos.x + Screen.width, imgTotalCoinsPos.y, imgTotalCoinsPos.z);

        //升级动画的数据
        int upnum = currentLevel - lastLevel;
        // upnum counts the levels gained (3 to 5 gives 2). A lastExp of 30 out of a lastNeedExp of
        // 120 gives startF 0.25. A need value of zero gives Infinity or NaN under float division
        // rather than an exception.
        float startF = lastExp / lastNeedExp;
        float endF = currentExp / currentNeedExp;
        // LevelChange runs as its own coroutine, alongside the slide-ins below rather than after
        // them.
        StartCoroutine(LevelChange(ImgDict[imgLevel].gameObject, upnum, startF, endF));

        //显示动画
        UIAnimation.Instance.TransFontSize(TextDict[txtTitle], 100, txtTitleSize, 0.5f, 0);


        // Each image starts its 0.3 s slide 0.2 s after the previous one, so the slides overlap;
        // the coin count-up starts at 1.2 s and the buttons unlock at 1.7 s.
        yield return new WaitForSeconds(0.2f);
        UIAnimation.Instance.TransfromPosition(ImgDict[imgDis].rectTransform, ImgDict[imgDis].rectTransform.position, imgDisPos, 0.3f, 0);
        yield return new WaitForSeconds(0.2f);
        UIAnimation.Instance.TransfromPosition(ImgDict[imgMiss].rectTransform, ImgDict[imgMiss].rectTransform.position, imgMissPos, 0.3f, 0);
        yield return new WaitForSeconds(0.2f);
        UIAnimation.Instance.TransfromPosition(ImgDict[imgHighSpeed].rectTransform, ImgDict[imgHighSpeed].rectTransform.position, imgHighSpeedPos, 0.3f, 0);
        yield return new WaitForSeconds(0.2f);
        UIAnimation.Instance.TransfromPosition(ImgDict[imgAward].rectTransform, ImgDict[imgAward].rectTransform.position, imgAwardPos, 0.3f, 0);
        yield return new WaitForSeconds(0.2f);
        UIAnimation.Instance.TransfromPosition(ImgDict[imgTotalCoins].rectTransform, ImgDict[imgTotalCoins].rectTransform.position, imgTotalCoinsPos, 0.3f, 0);

        yield return new WaitForSeconds(0.2f);
        UIAnimation.Instance.TransFontNum(TextDict[txtCoins], 0, coinsTemp, 0.5f, 0);
        yield return new WaitForSeconds(0.5f);

        ButtonDict[btnLevel].interactable = true;
        ButtonDict[btnMenu].interactable = true;
        ButtonDict[btnRestart].interactable = true;
        ButtonDict[btnRank].interactable = true;
        ButtonDict[btnRate].interactable = true;
        ButtonDict[btnShare].interactable = true;
        ButtonDict[btnNext].interactable = win;
    }
    #endregion
    
    /// <summary>
    /// Fills the level bar by scaling levelImg on x, taking 0.5 s per stage. With num 2, startF
    /// 0.25 and endF 0.4, it runs 0.25→1, then 0→1, then 0→0.4, 1.5 s in all. With num 0 it goes
    /// straight from startF to endF, and with a negative num the loop never runs.
    /// </summary>
    private IEnumerator LevelChange(GameObject levelImg, int num, float startF, float endF)
    {
        float t = 0.5f;//数值动画播放时间
        float timer = 0;
        Vector3 tempFrom = new Vector3(startF, 1, 1);
        Vector3 tempTo = new Vector3(endF, 1, 1);
        // n keeps the starting count so the first stage, which begins at startF, can be told apart
        // from the full middle stages.
        int n = num;
        while (num > -1)
        {
            if (num == 0)
            {
                // Yielding a plain value resumes on the next frame, so timer grows by one frame's
                // deltaTime per pass.
                yield return 1f;
                timer += Time.deltaTime;
                // Vector3.Lerp clamps t at 1, so once timer reaches 0.5 s the scale equals the
                // target and the approximate == check ends the stage.
                levelImg.transform.localScale = Vector3.Lerp(tempFrom, tempTo, timer / t);
                if (levelImg.transform.localScale == tempTo)
                {
                    timer = 0;
                    num--;
                }
            }
            else if (n == num)
            {
                yield return 1f;
                timer += Time.deltaTime;
                levelImg.transform.localScale = Vector3.Lerp(tempFrom, Vector3.one, timer / t);
                if (levelImg.transform.localScale == Vector3.one)
                {
                    timer = 0;
                    num--;
                    tempFrom = new Vector3(0, 1, 1);
                }
            }
            else
            {
                yield return 1f;
                timer += Time.deltaTime;
                levelImg.transform.localScale = Vector3.Lerp(new Vector3(0, 1, 1), Vector3.one, timer / t);
                if (levelImg.transform.localScale == Vector3.one)
                {
                    timer = 0;
                    num--;
                }

            }
        }
    }
}
