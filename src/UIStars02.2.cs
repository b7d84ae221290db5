/*
 * Shows the total star count and scatters that many star clones at random positions. The clones
 * are split into tiers, each cloned from its own template. Every two seconds a random star pulses.
 * RefreshStars rebuilds the clones from StarsManager's total, and the test button adds a finished
 * group before rebuilding.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LuaInterface;

public class UIStars02 : MonoBehaviour {
    public Text textStars;
    [NoToLuaAttribute]
    public Button BtnClose;
    [NoToLuaAttribute]
    public GameObject[] arrStar;

    ArrayList allStars = new ArrayList();
    ArrayList allStars3Step = new ArrayList();

    /// <summary>
    /// Horizontal and vertical ranges for random local positions; Random.Range with ints excludes
    /// the upper bound.
    /// </summary>
    int[] arrx = new int[2] { -610, 610 };
    int[] arry = new int[2] { -90, 329 };

    [NoToLuaAttribute]
    public static void CloseUI() {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/Stars/UIStars");
    }

    void Start() {
        textStars.text = StarsManager.Instance.GetTotalStarsCount() + string.Empty;
        Utility.AddButtonOnClick(BtnClose, (GameObject obj) => {
            CloseUI();
        });
        RefreshStars();
    }

    private float lastTime = 0;
    void Update() {
        // Real-time timer: one flash every two seconds, independent of time scale.
        if (Time.realtimeSinceStartup - lastTime > 2) {
            StarFlashRandom();
            lastTime = Time.realtimeSinceStartup;
        }
    }
    void OnDestroy() {
    }

    public void RefreshStars() {
        if (allStars.Count > 0) {
            foreach (GameObject star in allStars) {
                Destroy(star);
            }
            allStars.Clear();
        }

        int allCount = StarsManager.Instance.GetTotalStarsCount();
        // Tier index i selects template arrStar[i], so arrStar needs one entry per tier in use.
        ArrayList arr = SplitCount(allCount);
        for (int i = 0; i < arr.Count; i++) {
            int count = (int)arr[i];
            DrawStars(i, count);
        }

        // Keeps at most the first 60 created stars.
        allStars3Step.Clear();
        const int stepCount = 60;
        int iLen = allCount;
        if (allCount > 60) {
            iLen = stepCount;
        }
        for (int i = 0; i < iLen; i++) {
            allStars3Step.Add(allStars[i]);
        }
    }

    private void DrawStars(int index, int count) {
        for (int i = 0; i < count; i++) {
            GameObject clone = Instantiate(arrStar[index], arrStar[index].transform.parent, true) as GameObject;
            clone.SetActive(true);
            clone.transform.localPosition = new Vector3(UnityEngine.Random.Range(arrx[0], arrx[1]), UnityEngine.Random.Range(arry[0], arry[1]), clone.transform.localPosition.z);
            allStars.Add(clone);
        }
        
    }

    /// <summary>
    /// Splits a count into tiers of 10, 20, 30, 40 and 100, with the last tier reached taking the
    /// remainder. Examples: 8 gives [8], and 45 gives [10, 20, 15].
    /// </summary>
    private ArrayList SplitCount(int count) {
        ArrayList arr = new ArrayList();
        
        if(count > 10) {
            arr.Add(10);
        } else {
            arr.Add(count);
            return arr;
        }

        if (count > 30) {
            arr.Add(20);
        } else {
            arr.Add(count - 10);
            return arr;
        }

        if (count > 60) {
            arr.Add(30);
        } else {
            arr.Add(count - 30);
            return arr;
        }

        if (count > 100) {
            arr.Add(40);
        } else {
            arr.Add(count - 60);
            return arr;
        }

        if (count > 200) {
            arr.Add(100);
        } else {
            arr.Add(count - 100);
            return arr;
        }

        return arr;
    }

    [NoToLuaAttribute]
    public void BtnClickTestCount() {
        if (allStars.Count > 0) {
            foreach (GameObject star in allStars) {
                Destroy(star);
            }
            allStars.Clear();
        }
        StarsManager.Instance.AddFinishedGroup(null);
        RefreshStars();
        textStars.text = StarsManager.Instance.GetTotalStarsCount() + string.Empty;
    }

    private void StarFlashRandom() {
        if (allStars.Count > 0) {
            int iIndex = UnityEngine.Random.Range(0, allStars.Count);
            GameObject star = allStars[iIndex] as GameObject;
            if (star != null) {
                // Doubles the star's current scale over 1 s, then ping-pongs it back once.
                LeanTween.scale(star, star.transform.localScale*2, 1f).setLoopPingPong(1);
            }
        }
    }
}
