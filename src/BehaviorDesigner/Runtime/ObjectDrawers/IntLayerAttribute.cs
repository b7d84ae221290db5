/*
 * Empty drawer attribute that the layer fields of the task classes below carry.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.ObjectDrawers
{
    public class IntLayerAttribute : ObjectDrawerAttribute
    {
        
    }
}
