/*
 * Open hides closeObj and Close shows it, the reverse of the method names.
 */
using UnityEngine;

public class UIOpenClose : MonoBehaviour
{

    public GameObject closeObj;

    void Start ()
    {
    }

    void Update ()
    {
    }

    public void Open ()
    {
        closeObj.SetActive (false);
    }

    public void Close ()
    {
        closeObj.SetActive (true);
    }
}
