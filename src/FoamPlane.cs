/*
 * Plays a foam burst across a plane: on each tween update, three copies of a template foam object
 * spawn while a front sweeps the plane's depth over 1.5 seconds. Copies spawned in the first three
 * fifths of the sweep get their own material and stay, replacing the set kept by the previous run.
 * Later copies are faded out through the template's material over 2 seconds and then destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class FoamPlane
{
    private Transform planeTran;
    private Transform foamTran;
    private Material foamMat;
    private float minWidth;
    private float maxWidth;
    private float minHeight;
    private float maxHeight;
    private List<Transform> foamList1 = new List<Transform>();
    private List<Transform> foamList2 = new List<Transform>();
    private List<Transform> tmpFoamList = new List<Transform>();

    public FoamPlane(Transform plane, Transform foam)
    {
        planeTran = plane;
        foamTran = foam;
        foamMat = foamTran.GetComponent<Renderer>().material;
        var size = planeTran.GetComponent<BoxCollider>().size;
        // The collider's half-extents give local bounds around the plane's origin for the random
        // positions.
        maxWidth = size.x / 2;
        minWidth = -maxWidth;
        maxHeight = size.z / 2;
        minHeight = -maxHeight;
    }

    public void StartShow()
    {
        tmpFoamList.Clear();
        // The limit sits three fifths along the depth. With size.z 10, the range is -5 to 5 and
        // the limit is 1.
        float limitHeight = minHeight + (maxHeight - minHeight) / 5f * 3;
        LeanTween.value(minHeight, maxHeight, 1.5f).setOnUpdate((float vl) =>
        {
            //x3
            for (var n = 0; n < 3; n++)
            {
                var width = UnityEngine.Random.Range(minWidth, maxWidth);
                // Depth is drawn only behind the moving front vl, so foam fills in as the sweep
                // advances.
                var height = UnityEngine.Random.Range(minHeight, vl);
                var obj = GameObject.Instantiate(foamTran.gameObject);
                obj.SetActive(true);
                obj.transform.SetParent(planeTran);
                obj.transform.localEulerAngles = Vector3.zero;
                obj.transform.localScale = ScaleAction.GetLocalEndScale(obj.transform, foamTran.lossyScale);
                obj.transform.localPosition = new Vector3(width, 0, height);
                if (vl <= limitHeight)
                {
                    tmpFoamList.Add(obj.transform);
                    // A separate material keeps these copies opaque while foamMat's alpha is
                    // faded.
                    obj.GetComponent<Renderer>().material = new Material(foamMat);
                }
                else
                {
                    foamList2.Add(obj.transform);
                }
                var dest = obj.transform.localScale;
                // Each copy starts at 60% of its target scale and grows to it over 0.5 seconds.
                obj.transform.localScale = obj.transform.localScale * 0.6f;
                LeanTween.scale(obj, dest, 0.5f);
            }
        }).setOnComplete(()=> {
            while (foamList1.Count > 0)
            {
                var foam = foamList1[0];
                foamList1.RemoveAt(0);
                GameObject.Destroy(foam.gameObject);
            }
            // Older kept foam is destroyed first, then this run's kept copies take its place.
            foamList1.AddRange(tmpFoamList);
            tmpFoamList.Clear();

            LeanTween.value(1, 0, 2f).setOnUpdate((float vl)=> {
                foamMat.color = new Color(foamMat.color.r, foamMat.color.g, foamMat.color.b, vl);
            }).setOnComplete(()=> {
                // Alpha returns to 1 so the next run's copies start opaque.
                foamMat.color = new Color(foamMat.color.r, foamMat.color.g, foamMat.color.b, 1);
                while (foamList2.Count > 0)
                {
                    var foam = foamList2[0];
                    foamList2.RemoveAt(0);
                    GameObject.Destroy(foam.gameObject);
                }
            });
        });
    }
}
