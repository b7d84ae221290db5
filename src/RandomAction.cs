/*
 * For each index i, picks distinct random children of randomList[i], at most randomCount[i] of
 * them, and appends them to completeList. The status turns Success once both inputs are non-empty;
 * randomCount must not be longer than randomList.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using System.Collections.Generic;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;

/// <summary>
/// 随机节点，参数：1.随机物品的父节点，2.随机的个数
/// </summary>
[TaskCategory("MyActions")]
[TaskDescription("随机节点，参数：1.随机物品的父节点，2.随机的个数")]
public class RandomAction : Action
{
    TaskStatus _status = TaskStatus.Failure;

    [Tooltip("要随机物品的父节点")]
    public SharedTransformList randomList;    
    [Tooltip("要随机个数,要和随机物品父节点对应")]public SharedInt[] randomCount;
    public SharedTransformList completeList;

    List<int> _randomList;

    public override void OnStart()
    {
        // When either input is empty, nothing is picked and the status stays Failure.
        if (randomList.Value.Count != 0 && randomCount.Length > 0 )
        {
            for (int i = 0; i < randomCount.Length; i++)
            {
                // A fresh list per parent keeps the picks distinct within one parent only.
                _randomList = new List<int>();
                // For example, a count of 3 with 5 children picks 3 distinct children, and a count
                // of 8 picks all 5.
                for (int j = 0; j < Mathf.Min(randomCount[i].Value, randomList.Value[i].transform.childCount); j++)
                {
                    // The upper bound is exclusive, so num ranges from 0 to childCount-1.
                    int num = UnityEngine.Random.Range(0, randomList.Value[i].transform.childCount);
                    if (!_randomList.Contains(num))
                    {
                        _randomList.Add(num);
                        completeList.Value.Add(randomList.Value[i].transform.GetChild(num));
                    }
                    else
                    {
                        // Retries duplicates; the count is capped at the child count.
                        j--;
                    }
                }
            }
            _status = TaskStatus.Success;
        }
    }
    public override TaskStatus OnUpdate()
    {
        return _status;
    }
}
