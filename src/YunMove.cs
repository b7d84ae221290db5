/*
 * Moves the object in an endless loop: each pass tweens its local x to xStart, then snaps it to
 * xEnd, and the next Update starts a new pass.
 */
using UnityEngine;

public class YunMove : MonoBehaviour
{
    public int timeMin = 15;
    public int timeMax = 30;
    public float xStart = 1000;
    public float xEnd = -1000;

    private LTDescr descr;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (descr == null)
            StartMove();
    }

    void StartMove()
    {
        if (descr != null)
            return;

        // Both bounds are int, so this gives 15 to 29 seconds with the defaults; timeMax is
        // excluded.
        float time = Random.Range(timeMin, timeMax);
        descr = LeanTween.moveLocalX(gameObject, xStart, time)
        .setOnComplete(() =>
        {
            transform.localPosition = new Vector3(xEnd, transform.localPosition.y, transform.localPosition.z);
            descr= null;
        });

    }
}
