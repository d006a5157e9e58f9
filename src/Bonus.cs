/*
 * Runs a bonus spin. StartBonusGame locks both buttons through isStart and starts StartGame, which
 * scrolls the imgBonus strip for a random time and wraps images around to form a loop. Check then
 * picks the image closest to the check marker, and AwardAnimation pops that image to the marker
 * and back. Only after that does it clear isStart, re-enable the buttons and pay the reward for
 * that image's index through GetAward. StartRatate and CheceRotate are a rotating variant that
 * ends in the same animation and payout.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bonus : MonoBehaviour
{
    public Button btnBack;
    public Button btnBonusStart;

    public Image[] imgBonus;

    public Image check;

    public AnimationCurve ac;
    public AnimationCurve ac2;

    /// <summary>
    /// Left bound for wrapping: minus half the first image's width, set again at the start of each
    /// scroll.
    /// </summary>
    float minx;

    /// <summary>
    /// Stays true from StartBonusGame until AwardAnimation finishes, so it blocks restarting and
    /// leaving mid-spin.
    /// </summary>
    public bool isStart;

    public bool IsOK
    {
        get
        {
            return !isStart;
        }
    }

    //开始游戏
    public void StartBonusGame()
    {
        if (isStart)
        {
            return;
        }
        isStart = true;
        btnBack.interactable = false;
        btnBonusStart.interactable = false;
        StartCoroutine(StartGame());
    }
    //退出
    public void BackBonusGame()
    {
        if (isStart)
        {
            return;
        }
        // Hides the check marker's parent object, which closes the bonus panel.
        check.transform.parent.gameObject.SetActive(false);
    }

    IEnumerator StartGame()
    {
        minx = -(imgBonus[0].rectTransform.sizeDelta.x / 2f);

        float timer = 0;
        // s turns the curve into a speed, and t is the spin length in whole seconds; integer
        // Random.Range excludes the max, so t is 7 to 10.
        float s = Random.Range(400, 600);
        float speed = 0;
        int t = Random.Range(7, 11);

        while (timer <= t)
        {
            yield return 1;
            timer += Time.deltaTime;
            // Speed is the curve value minus one, times s. With s = 500, a curve value of 0.6
            // gives -200 and a value of 1 gives 0, so ac alone shapes the motion.
            speed = (ac.Evaluate(timer / t) - 1f) * s;
            for (int i = 0; i < imgBonus.Length; i++)
            {
                imgBonus[i].rectTransform.Translate(Vector3.left * Time.deltaTime * speed);
            }

            for (int i = 0; i < imgBonus.Length; i++)
            {
                // An image past minx is placed one image width after its neighbour: image 0 goes
                // after the last image, and the others after the previous one, which may already
                // have moved this frame.
                if (imgBonus[i].rectTransform.localPosition.x <= minx)
                {
                    if (i==0)
                        imgBonus[0].rectTransform.localPosition = new Vector3(imgBonus[imgBonus.Length - 1].rectTransform.localPosition.x + imgBonus[0].rectTransform.sizeDelta.x, imgBonus[0].rectTransform.localPosition.y, imgBonus[0].rectTransform.localPosition.z);
                    else
                        imgBonus[i].rectTransform.localPosition = new Vector3(imgBonus[i-1].rectTransform.localPosition.x + imgBonus[0].rectTransform.sizeDelta.x, imgBonus[i-1].rectTransform.localPosition.y, imgBonus[i-1].rectTransform.localPosition.z);
                }
            }
        }
        Check();
    }

    public void Check()
    {
        int nearest = 0;
        for (int i = 0; i < imgBonus.Length; i++)
        {
            // Strict less-than keeps the lowest index on ties.
            if (Vector3.Distance(check.transform.position, imgBonus[i].transform.position) < Vector3.Distance(check.transform.position, imgBonus[nearest].transform.position))
            {
                nearest = i;
            }
        }
        StartCoroutine(AwardAnimation(imgBonus[nearest].rectTransform, nearest));
    }

    IEnumerator StartRatate()
    {
        float timer = 0;
        float s = Random.Range(400, 600);
        float speed = 0;
        int t = Random.Range(7, 11);
        while (timer <= t)
        {
            yield return 1;
            timer += Time.deltaTime;
            speed = (ac.Evaluate(timer / t) - 1f) * s;
            for (int i = 0; i < imgBonus.Length; i++)
            {
                imgBonus[i].rectTransform.Rotate(Vector3.forward * Time.deltaTime * speed);
            }
        }
        CheceRotate();
    }
    void CheceRotate()
    {
        int nearest = 0;
        for (int i = 0; i < imgBonus.Length; i++)
        {
            // Picks the image whose direction from the marker makes the smallest angle with the
            // marker's up axis.
            if (Vector3.Angle(imgBonus[i].transform.position - check.transform.position, check.transform.up) < Vector3.Angle(imgBonus[nearest].transform.position - check.transform.position, check.transform.up))
            {
                nearest = i;
            }
        }
        StartCoroutine(AwardAnimation(imgBonus[nearest].rectTransform, nearest));
    }

    //中奖动画 
    IEnumerator AwardAnimation(RectTransform rct,int id)
    {
        Transform parentTemp = rct.transform.parent;
        // Reparenting under the marker and moving to last sibling draws the winner above the other
        // images.
        rct.transform.parent = check.transform;
        rct.SetAsLastSibling();
        Vector3 oldPos = rct.position;
        Vector3 tempPos = check.transform.position;
        Vector3 tempScale = Vector3.one;

        float timer = 0;
        //转到屏幕中央
        while (timer <= 2)
        {
            yield return 1;
            timer += Time.deltaTime;
            // Position reaches the marker in the first 0.5 s, when timer * 2 hits 1, while scale
            // follows ac2 doubled over the full 2 s.
            if (timer < 0.5f)
            {
                rct.position = Vector3.Lerp(oldPos, tempPos, timer * 2);
            }
            tempScale.x = ac2.Evaluate(timer / 2f) * 2f;
            tempScale.y = ac2.Evaluate(timer / 2f) * 2f;
            rct.localScale = tempScale;
        }
        timer = 0;
        //等待一段时间
        yield return new WaitForSeconds(1.5f);
        //缩小
        while (timer <= 0.5f)
        {
            yield return 1;
            timer += Time.deltaTime;
            rct.position = Vector3.Lerp(tempPos, oldPos, timer * 2);
            // Scale lerps from its current value each frame, so it eases toward one rather than
            // moving linearly.
            rct.localScale = Vector3.Lerp(rct.localScale, Vector3.one, timer * 2);
        }
        // isStart and the buttons are released before GetAward runs.
        isStart = false;
        rct.transform.parent = parentTemp;
        btnBack.interactable = true;
        btnBonusStart.interactable = true;
        GetAward(id);
    }
    //获取奖品
    void GetAward(int awardId)
    {
        // Indexes match imgBonus order; an index above 6 pays nothing, but the coin and ticket
        // displays still refresh.
        switch (awardId)
        {
            case 0:
                PlayerManager.Instance.AddCoins(500);
                break;
            case 1:
                PlayerManager.Instance.AddCoins(100);
                break;
            case 2:
                PlayerManager.Instance.AddTickets(1);
                break;
            case 3:
                PlayerManager.Instance.AddCoins(5000);
                break;
            case 4:
                PlayerManager.Instance.AddCoins(1000);
                break;
            case 5:
                PlayerManager.Instance.AddTickets(2);
                break;
            case 6:
                PlayerManager.Instance.AddCoins(500);
                break;
        }
        CarsViewPresenter.Instance.UpdateCoin();
        CarsViewPresenter.Instance.UpdateTickets();
    }
}
