/*
 * Moves the object randomly across the local XZ plane and turns it around the world Y axis. A
 * random velocity is redrawn whenever the object leaves the box set by minTran and maxTran, and
 * also every ten seconds.
 */
using UnityEngine;

public class YuShiXioHuangYaAnimation : MonoBehaviour
{
    public Transform minTran;
    public Transform maxTran;

    float minX;
    float maxX;
    float minZ;
    float maxZ;

    float speedX;
    float speedZ;
    float speedZhuan;

    float startTime;

    void Start()
    {
        // The bounds are read once, as local positions, and compared with this object's
        // localPosition, so they line up only when they share a parent.
        minX = minTran.localPosition.x;
        minZ = minTran.localPosition.z;
        maxX = maxTran.localPosition.x;
        maxZ = maxTran.localPosition.z;

        startTime = Time.time;

        radomspeed();
    }
    void Update()
    {
        // Translate with no Space argument moves along the object's own axes, which turn with the
        // rotation below.
        transform.Translate(Time.deltaTime * speedX, 0, Time.deltaTime * speedZ);
        transform.Rotate(0, speedZhuan * Time.deltaTime, 0, Space.World);//旋转使用世界坐标系，父节点下的子节点使用本地坐标空间 
        // Leaving the box only draws a new random velocity; the object is not clamped or reversed,
        // so it can take several draws to head back inside.
        if (transform.localPosition.x < minX || transform.localPosition.x > maxX || transform.localPosition.z < minZ || transform.localPosition.z > maxZ)
        {
            radomspeed();
        }
        // The ten-second timer restarts after each draw.
        if ((Time.time - startTime) > 10)
        {
            radomspeed();
            startTime = Time.time;
        }
    }
    private void radomspeed()
    {
        // Example ranges: up to 0.02 units per second on each axis and up to 10 degrees per second
        // of turning, in either direction.
        speedX = Random.Range(-0.02f, 0.02f);
        speedZ = Random.Range(-0.02f, 0.02f);
        speedZhuan = Random.Range(-10f, 10f);
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("ssf");
        // Only colliders tagged xiaohuangya reach the second log.
        if (other.CompareTag("xiaohuangya"))
        {
            Debug.Log("ssdsdfdfsdddddddddddf");
        }
    }
}
