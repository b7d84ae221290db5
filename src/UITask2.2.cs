/*
 * Staggers star effects: each call made while isShow is false reveals the object 0.5 s later than
 * the previous call did.
 */
using UnityEngine;
using System.Collections;
using LuaFramework;

public class UITask2 : MonoBehaviour
{
    public static bool isShow=false;
    private float index = 0;
	// Use this for initialization
	void Start ()
    {

    
	}

    //接受lua参数，需要控制动画
    public void ReceptionLuaParameter(GameObject gameObj)
    {
        if (!isShow)
        {
            StartCoroutine(waitTimeFunction(gameObj, index));
            // Delays grow 0, 0.5, 1.0 and so on for each component, and are never reset.
            index += 0.5f;
        }
        else
        {
            gameObj.SetActive(false);
        }
    }

    //等待函数
    IEnumerator waitTimeFunction(GameObject obj, float timer)
    {
        yield return new WaitForSeconds(timer);
        obj.SetActive(true);
        obj.GetComponent<Animator>().Play("StarEff");
        obj.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
    }
}
