/*
 * Lets the player drag a food item from the cart onto the fridge, using the shared
 * FoodFinishingInfo singleton for every scene reference. Start picks the item's group from its
 * parent's name; begin-drag lights the matching highlight layer and turns the body into a
 * gravity-free trigger; each drag step moves the item to the point under the pointer on the
 * top-camera layer. End-drag either stores the item by showing its same-named twin in the fridge
 * or tweens it back to a random start point, and in both cases plays the cart's closing animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class FoodFinishingDrag : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    /// <summary>
    /// Read from the singleton in Start, which Unity runs after the Awake of every object active at
    /// load.
    /// </summary>
    FoodFinishingInfo foodInfo;
    FoodFinishingInfo.FoodKind kind;
    GameObject currentLayer;

    Rigidbody currentRig;
    Animator aniType;
    /// <summary>
    /// Set only for the chilled group and null for the others, which is why end-drag checks them
    /// before use.
    /// </summary>
    Animator aniType2;
    Animator aniType3;
    GameObject[] currentGroup;
    void Start()
    {
        foodInfo = FoodFinishingInfo.Instance;
        currentRig = transform.GetComponent<Rigidbody>();
        // The parent's name selects the group; a parent with any other name leaves currentLayer,
        // currentGroup and aniType unset.
        switch (transform.parent.name)
        {
            case "Shuiguo":
                kind = FoodFinishingInfo.FoodKind.e_ShuiGuo;
                currentLayer = foodInfo.layerDrag[1];
                currentGroup = foodInfo._BxShuiGuos;
                aniType = foodInfo.ani_ShuiGuo;
                break;
            // The "Tiaoliao" parent takes layerDrag[3], _BxTiaoLiaos and ani_TiaoLiao; its kind is
            // e_ShuCai, paired the same way as the FoodFinishingInfo constant n_ShuCai, which
            // holds "Tiaoliao".
            case "Tiaoliao":
                kind = FoodFinishingInfo.FoodKind.e_ShuCai;
                currentLayer = foodInfo.layerDrag[3];
                currentGroup = foodInfo._BxTiaoLiaos;
                aniType = foodInfo.ani_TiaoLiao;
                break;
            case "Shucai":
                kind = FoodFinishingInfo.FoodKind.e_TiaoLiao;
                currentLayer = foodInfo.layerDrag[2];
                currentGroup = foodInfo._BxShuCais;
                aniType = foodInfo.ani_ShuCai;
                break;
            case "Lengcang":
                kind = FoodFinishingInfo.FoodKind.e_LengCang;
                currentLayer = foodInfo.layerDrag[4];
                currentGroup = foodInfo._BxLengCangs;
                aniType = foodInfo.ani_XingChang;
                aniType2 = foodInfo.ani_Niunai;
                aniType3 = foodInfo.ani_JiDan;
                break;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.daWeiKouBX_DianShiWu);
        // Every group except the chilled one has a single highlight; the chilled layer has three
        // children, and the item's own name picks one of them below.
        if (currentLayer.name != "LengCangLayer")
        {
            aniType.Play("hx");
            currentLayer.SetActive(true);
            // Turning gravity off and making the collider a trigger keeps physics from dropping or
            // pushing the item while the pointer moves it; a failed drop restores both.
            currentRig.useGravity = false;
            currentRig.GetComponent<Collider>().isTrigger = true;
            if (transform.parent.name== "Tiaoliao")
            {
                // Only seasoning items open the cart animation, but end-drag plays the closing
                // clip for every group.
                foodInfo.cabinet.Play("chugui@kai");
            }

        }
        else if(transform.name=="Xia"||transform.name=="xiangchang"||transform.name=="YouYu")
        {
            aniType.Play("hx");
            currentLayer.SetActive(true);
            currentLayer.transform.GetChild(0).gameObject.SetActive(true);
            currentRig.useGravity = false;
            currentRig.GetComponent<Collider>().isTrigger = true;

        }
        else if(transform.name=="fanqiejiang"||transform.name=="Niunai")
        {
            aniType2.Play("hx");
            currentLayer.SetActive(true);
            currentLayer.transform.GetChild(1).gameObject.SetActive(true);
            currentRig.useGravity = false;
            currentRig.GetComponent<Collider>().isTrigger = true;
        }
        else
        {
            aniType3.Play("hx");
            currentLayer.SetActive(true);
            currentLayer.transform.GetChild(2).gameObject.SetActive(true);
            currentRig.useGravity = false;
            currentRig.GetComponent<Collider>().isTrigger = true;
        }
    }

  

 

    public void OnDrag(PointerEventData eventData)
    {

        //主摄像机屏幕点射出一条射线
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
       
        //碰撞层
        RaycastHit hit;


        // Only hits on the top-camera layer move the item; when the ray misses, the item stays
        // where the last hit put it.
        if (Physics.Raycast(ray,out hit,Mathf.Infinity,(int)LayerInfo.TopCameraLayerMask))
        {

            float x = hit.point.x;

            float y = hit.point.y;

            float z = hit.point.z;

            transform.position = new Vector3(x , y , z);
        }

    }
        public void OnEndDrag(PointerEventData eventData)
        {
        // Highlights are reset whatever the drop result; aniType2 and aniType3 exist only for
        // chilled items.
        aniType.Play("Default");
        if (aniType2!=null&&aniType3!=null)
        {
            aniType2.Play("Default");
            aniType3.Play("Default");
        }
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
        //碰撞层
        RaycastHit hit;

       

        // A hit on the interact layer counts as a successful drop; any miss sends the item back to
        // the cart.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.InteractTaskLayerMask))
        {         
            gameObject.SetActive(false);
            // The dragged item is hidden and parked under foodGather at the world origin, and its
            // fridge counterpart is shown in its place.
            transform.SetParent(foodInfo.foodGather);

            transform.position = Vector3.zero;

            // currentGroup must hold an object with the same name, because DetectionGameObj
            // returns null when none matches.
            DetectionGameObj(currentGroup, gameObject).SetActive(true);

            // The nod reaction starts only when the character is in neither the nod nor the
            // thinking state, so quick repeated drops do not restart a clip already playing.
            if (!foodInfo.DTEZ_C.GetCurrentAnimatorStateInfo(0).IsName("diantou"))
            {
                if (!foodInfo.DTEZ_C.GetCurrentAnimatorStateInfo(0).IsName("Sikao"))
                {
                    TaskMethod.GetInstance().Z_AnimatorPlay1(foodInfo.DTEZ_C, "diantou", "daijizhayan", 0);
                }
            }
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.daWeiKouBX_FangShiWu);
               currentLayer.SetActive(false);
                // Any child at all makes this switch off children 0 to 2, so a layer that has
                // children needs at least three.
                if (currentLayer.transform.childCount>0)
                {
                    currentLayer.transform.GetChild(0).gameObject.SetActive(false);
                    currentLayer.transform.GetChild(1).gameObject.SetActive(false);
                    currentLayer.transform.GetChild(2).gameObject.SetActive(false);
                }
               
            
        }
        else
        {
            // Range with int bounds excludes the maximum, so index is 0, 1 or 2 and birthPoints
            // needs at least three entries.
            int index = UnityEngine.Random.Range(0, 3);
            if (!foodInfo.DTEZ_C.GetCurrentAnimatorStateInfo(0).IsName("diantou"))
            {
                if (!foodInfo.DTEZ_C.GetCurrentAnimatorStateInfo(0).IsName("Sikao"))
                {
                    TaskMethod.GetInstance().Z_AnimatorPlay1(foodInfo.DTEZ_C, "Sikao", "daijizhayan", 0);
                }
            }
            // Gravity returns before the 0.1-second tween starts; the trigger flag and the
            // highlight layer are cleared only when the tween completes.
            currentRig.useGravity = true;
            LeanTween.move(gameObject, foodInfo.birthPoints[index], 0.1f).setOnComplete(() => {
                currentRig.GetComponent<Collider>().isTrigger = false;
                currentLayer.SetActive(false);
                if (currentLayer.transform.childCount > 0)
                {
                    currentLayer.transform.GetChild(0).gameObject.SetActive(false);
                    currentLayer.transform.GetChild(1).gameObject.SetActive(false);
                    currentLayer.transform.GetChild(2).gameObject.SetActive(false);
                }
               
               
               
                return;  
                });

        }

        // Runs after either branch, so the cart closes on every drop.
        foodInfo.cabinet.Play("chugui@guan");
    }

    /// <summary>
    /// Linear search by name that returns the first match; for example an item named "Niunai" finds
    /// the first "Niunai" in the group, and no match at all returns null.
    /// </summary>
    public GameObject DetectionGameObj(GameObject[] games,GameObject currentObj)
    {
        for (int i = 0; i < games.Length; i++)
        {
            if (games[i].name== currentObj.name)
            {
                return games[i];
            }
        }
        return null;
    }

}
