/*
 * Start deactivates both child colliders, and each setter deactivates the other collider before
 * setting its own, so after any setter call at most one of them is active.
 */
using UnityEngine;

public class ClothSocksInterface : EventInterface
{
    public Transform placeCollider;
    public Transform pairCollider;

    void Start()
    {
        placeCollider.gameObject.SetActive(false);
        pairCollider.gameObject.SetActive(false);
    }

    public void SetPairCollider(bool enable)
    {
        placeCollider.gameObject.SetActive(false);
        pairCollider.gameObject.SetActive(enable);
    }

    public void SetPlaceCollider(bool enable)
    {
        pairCollider.gameObject.SetActive(false);
        placeCollider.gameObject.SetActive(enable);
    }
}
