/*
 * Checks that vacuum parts are assembled in order. The first accepted part must have partIndex 2,
 * and each later one the index right after the previous. A wrong part sends all accepted parts
 * back, restores their peers' materials and clears progress. After each success, the entry of
 * partsArray at the new count is told to show its hint.
 */
using System.Collections.Generic;
using UnityEngine;

public class Vacuum : MonoBehaviour
{
    public VacuumPart[] partsArray;

    List<VacuumPart> parts = new List<VacuumPart>();



    void Start()
    {
        FindNextHint();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool VerifyAssembly(VacuumPart part)
    {
        if(parts.Count == 0)
        {
            if(part.partIndex == 2)
            {
                parts.Add(part);

                FindNextHint();

                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            VacuumPart previous = parts[parts.Count-1];

            if(previous.partIndex == part.partIndex-1)
            {
                parts.Add(part);
                FindNextHint();
                return true;
            }
            else
            {
                foreach(VacuumPart p in parts)
                {
                    p.Return();
                    p.ReturnPeerMaterial();
                }

                parts.Clear();

                
                return false;
            }
        }
    }

    void FindNextHint()
    {
        // Stops once as many parts are accepted as partsArray holds.
        if(parts.Count >= partsArray.Length)
        {
            return;
        }

        VacuumPart part = partsArray[parts.Count];

        part.needShowHint = true;
        part.ShowHint();
    }
}
