using UnityEngine;

/// <summary>What DoTheLaundryTaskDraw does with the object that was dropped on its target.</summary>
public delegate void SingleMethodAction(GameObject gameObject);
