/*
 * Drives an in-game display panel. Awake looks up named Text and Image entries in TextDict and
 * ImgDict after base.Awake runs, caches them in public fields, and attaches a
 * GameInfoViewPresenter. Start records the resting position of the two pass-score labels, and the
 * position and scale of the pickup image. Those recorded values are where every later animation
 * starts. PassAni floats a label 200 units upward, and GetProp tints the pickup image and sends it
 * toward the matching colour counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoView : ViewMono
{
    /// <summary>
    /// These constants are keys into TextDict and ImgDict, shared by Awake, Start, PassAni and
    /// GetProp.
    /// </summary>
    public const string txtPassScoreRight = "txtPassScoreRight";
    public const string txtPassScoreLeft = "txtPassScoreLeft";
    public const string prop = "imgGetProp";

    private string imgTime = "imgTime";
    /// <summary>
    /// These resting values are captured once in Start and reused as the start point of every
    /// animation, so repeated animations don't drift.
    /// </summary>
    private Vector3 txtPassScoreRightPos;
    private Vector3 txtPassScoreLeftPos;
    private Vector3 propPos;
    private Vector3 propScale;

    [HideInInspector]
    public Text txtScore;

    [HideInInspector]
    public Image imgGetProp;
    [HideInInspector]
    public Text txtDis;
    [HideInInspector]
    public Text txtCurrentSpeed;

    [HideInInspector]
    public Text txtCurrentGear;
    [HideInInspector]
    public Text txtTime;

    [HideInInspector]
    public Text txtYellow;
    [HideInInspector]
    public Text txtGreen;
    [HideInInspector]
    public Text txtBlue;

    [HideInInspector]
    public Text txtMiss;
    [HideInInspector]
    public Text txtovertakes;

    [HideInInspector]
    public Image imgProp;

    [HideInInspector]
    public Image imgDis;

    [HideInInspector]
    public Image imgSpeed;
    [HideInInspector]
    public Image imgIndic;

    [HideInInspector]
    public Image imgHighSpeed;
    [HideInInspector]
    public Text txtHighSpeed;

    public ChangeScale changeScale;

    public Color ImgTimeBgColor
    {
        set { ImgDict["imgTimeBg"].color = value; }
    }

    /// <summary>
    /// base.Awake must run first because every lookup below goes through TextDict or ImgDict, and
    /// each key used must be present there.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        txtScore = TextDict["txtScore"];
        txtDis = TextDict["txtDis"];
        txtCurrentSpeed = TextDict["txtCurrentSpeed"];
        txtCurrentGear = TextDict["txtCurrentGear"];
        txtTime = TextDict["txtTime"];
        txtMiss = TextDict["txtMiss"];
        txtYellow = TextDict["txtYellow"];
        txtGreen = TextDict["txtGreen"];
        txtBlue = TextDict["txtBlue"];
        txtovertakes = TextDict["txtovertakes"];
        txtHighSpeed = TextDict["txtHighSpeed"];
        imgProp = ImgDict["imgProp"];
        imgDis = ImgDict["imgDis"];
        imgGetProp = ImgDict[prop];
        imgHighSpeed = ImgDict["imgHighSpeed"];
        imgSpeed = ImgDict["imgSpeed"];
        imgIndic = ImgDict["imgIndic"];
        gameObject.AddComponent<GameInfoViewPresenter>();
    }

    /// <summary>
    /// Start runs after this object's Awake, so the fields it reads are already assigned and the
    /// values saved are the layout's initial ones.
    /// </summary>
    void Start()
    {
        txtPassScoreRightPos = TextDict[txtPassScoreRight].transform.position;
        txtPassScoreLeftPos = TextDict[txtPassScoreLeft].transform.position;

        propPos = imgGetProp.rectTransform.position;
        propScale = imgGetProp.rectTransform.localScale;
    }

    /// <summary>
    /// This shows the imgTime object when b is true and hides it when b is false.
    /// </summary>
    public void ShowTimeOrDisantce(bool b)
    {
        ImgDict[imgTime].gameObject.SetActive(b);
    }

    /// <summary>
    /// For a right label resting at y 300, the label is shown, snapped back to y 300 and animated
    /// up to y 500. The left label follows the same path.
    /// </summary>
    public void PassAni(bool isRight)
    {
        if (isRight)
        {
            TextDict[txtPassScoreRight].gameObject.SetActive(true);
            // Snapping back before animating keeps a replay from starting where the previous one
            // ended.
            TextDict[txtPassScoreRight].rectTransform.position = txtPassScoreRightPos;
            UIAnimation.Instance.TransfromPosition(TextDict[txtPassScoreRight].rectTransform, txtPassScoreRightPos,
               new Vector3(txtPassScoreRightPos.x, txtPassScoreRightPos.y + 200, txtPassScoreRightPos.z), 1, 0.0f);
        }
        else
        {
            TextDict[txtPassScoreLeft].gameObject.SetActive(true);
            TextDict[txtPassScoreLeft].rectTransform.position = txtPassScoreLeftPos;
            UIAnimation.Instance.TransfromPosition(TextDict[txtPassScoreLeft].rectTransform, txtPassScoreLeftPos,
               new Vector3(txtPassScoreLeftPos.x, txtPassScoreLeftPos.y + 200, txtPassScoreLeftPos.z), 1, 0.0f);
        }
    }

    /// <summary>
    /// i picks the target: 0 is yellow, 1 is green and 2 is blue. Any other value only shows
    /// imgProp, with no tint or animation. The pickup image moves from propPos and propScale to the
    /// position and local scale of the chosen counter's parent, over 0.3.
    /// </summary>
    public void GetProp(int i)
    {
        imgProp.gameObject.SetActive(true);
        switch (i)
        {
            case 0:
                imgGetProp.color = Color.yellow;
                UIAnimation.Instance.TransfromPosition(imgGetProp.rectTransform, propPos, txtYellow.transform.parent.position, 0.3f, 0.0f);
                UIAnimation.Instance.TransfromScale(imgGetProp.rectTransform, propScale, txtYellow.transform.parent.localScale, 0.3f, 0.0f);
                break;
            case 1:
                imgGetProp.color = Color.green;
                UIAnimation.Instance.TransfromPosition(imgGetProp.rectTransform, propPos, txtGreen.transform.parent.position, 0.3f, 0.0f);
                UIAnimation.Instance.TransfromScale(imgGetProp.rectTransform, propScale, txtGreen.transform.parent.localScale, 0.3f, 0.0f);
                break;
            case 2:
                imgGetProp.color = Color.blue;
                UIAnimation.Instance.TransfromPosition(imgGetProp.rectTransform, propPos, txtBlue.transform.parent.position, 0.3f, 0.0f);
                UIAnimation.Instance.TransfromScale(imgGetProp.rectTransform, propScale, txtBlue.transform.parent.localScale, 0.3f, 0.0f);
                break;
            default: break;
        }
    }
}
