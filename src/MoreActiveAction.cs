/*
 * On start, looks up under parentTrans each object whose name matches an entry in itemList, and
 * shows or hides it according to active.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("MyActions")]
public class MoreActiveAction : Action
{
    public Transform parentTrans;
    public SharedTransformList itemList;
    public bool active;

    string[] _nameList;

    public override void OnStart()
    {
        for (int i = 0; i < itemList.Value.Count; i++)
        {
            string name = itemList.Value[i].name;
            // Find matches by name only, so the list entries just supply names; Find returns null
            // when no child has that name, so every listed name must exist under parentTrans.
            parentTrans.transform.Find(name).gameObject.SetActive(active);
        }
    }
}
