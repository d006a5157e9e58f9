/*
 * Presenter that pushes game state into the linked GameInfoView: it rotates the speedometer
 * needle, writes speed, gear, distance, time, miss and per-colour target counts as text, fills the
 * distance bar and switches the timer's warning look. Awake caches the view's ChangeScale
 * component, which BreforTen later toggles, so Awake must run before BreforTen is called.
 */
using UnityEngine;

public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView> {
    public ChangeScale cs;

    protected override void Awake() {
        base.Awake();
        // Cached so BreforTen can enable or disable the scaling effect without going through the
        // view each time.
        cs = ViewComponent.changeScale;
    }

    public void ShowPass(bool isRight) {
        ViewComponent.PassAni(isRight);
    }

    /// <summary>
    /// 更新速度，波速，距离
    /// </summary>
    /// <param name="speed"></param>
    /// <param name="gear"></param>
    /// <param name="dis"></param>
    public void UpdateInfo(float speed, int gear, float dis) {
        Vector3 temp;
        temp.x = temp.y = 0;
        // Maps speed 0 to 130 degrees and 200 to -90 degrees; for example, 100 gives 20.
        // Mathf.Lerp clamps its factor to 0..1, so speeds above 200 stay at -90 and negative
        // speeds stay at 130.
        temp.z = Mathf.Lerp(130, -90, speed / 200);
        ViewComponent.imgIndic.transform.localEulerAngles = temp;

        // The int cast truncates toward zero, so 59.9 shows "59".
        ViewComponent.txtCurrentSpeed.text = ((int) speed).ToString();
        ViewComponent.txtCurrentGear.text = gear.ToString();
        ViewComponent.txtDis.text = ((int) dis).ToString();
    }

    /// <summary>
    /// 刷新时间
    /// </summary>
    /// <param name="t"></param>
    public void UpdateTime(int t) {
        ViewComponent.txtTime.text = t.ToString();
    }

    /// <summary>
    /// 显示失败次数
    /// </summary>
    /// <param name="num"></param>
    public void UpdateMiss(int num) {
        ViewComponent.txtMiss.text = num.ToString();
    }

    /// <summary>
    /// 右上角显示时间还是距离
    /// </summary>
    /// <param name="b"></param>
    public void ShowTimeOrDisantce(bool b) {
        ViewComponent.ShowTimeOrDisantce(b);
    }

    /// <summary>
    /// 设置显示时间层的颜色
    /// </summary>
    /// <param name="c"></param>
    public void SetImgColorBgColor(Color c) {
        ViewComponent.ImgTimeBgColor = c;
    }

    /// <summary>
    /// 目标的颜色的初始化
    /// </summary>
    public void InitTargetYGB(int yellow, int green, int blue, int miss) {
        ViewComponent.txtYellow.text = yellow.ToString();
        ViewComponent.txtGreen.text = green.ToString();
        ViewComponent.txtBlue.text = blue.ToString();
        ViewComponent.txtMiss.text = miss.ToString();
    }

    public void UpdateYellow(int yellow) {
        // Called on every update with the colour's index (0 yellow, 1 green, 2 blue), before the
        // count text changes.
        ViewComponent.GetProp(0);
        // A count of zero or below shows "DONE" instead of a number.
        if (yellow <= 0) {
            ViewComponent.txtYellow.text = "DONE";
        } else {
            ViewComponent.txtYellow.text = yellow.ToString();
        }
    }

    public void UpdateGreen(int green) {
        ViewComponent.GetProp(1);
        if (green <= 0) {
            ViewComponent.txtGreen.text = "DONE";
        } else {
            ViewComponent.txtGreen.text = green.ToString();
        }
    }

    public void UpdateBlue(int blue) {
        ViewComponent.GetProp(2);
        if (blue <= 0) {
            ViewComponent.txtBlue.text = "DONE";
        } else {
            ViewComponent.txtBlue.text = blue.ToString();
        }
    }

    public void BreforTen(bool b) //10s前，显示时间闪原色
    {
        // True turns on the scaling effect and makes the time red; false stops it and makes the
        // time green.
        if (b) {
            cs.enabled = true;
            ViewComponent.txtTime.color = Color.red;
        } else {
            cs.enabled = false;
            ViewComponent.txtTime.color = Color.green;
        }
    }

    /// <summary>
    /// 更新图片的距离
    /// </summary>
    public void UpdateImgDis(float current, float target) {
        // Fills the bar by the ratio of progress to goal; for example, 50 of 200 gives 0.25.
        ViewComponent.imgDis.fillAmount = current / target;
    }
}
