/*
 * Moves the mop as the player drags it and wipes the stains under its duster points. The
 * constructor puts the mop back in its stored start pose and gathers the stain components, the
 * drag planes and the children of the first active mop head. OnBeginDragMop must run before
 * OnDragMop, because it sets the pointer offset. OnDragMop moves the mop, wipes stains and drops
 * cleaned ones from the shared list. OnEndDragMop latches success once that list is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

class CleanStain
{
	private Transform mopTran;
	/// <summary>
	/// Stains still to be cleaned. Each entry is removed when it reports done, and OnEndDragMop
	/// treats an empty list as success.
	/// </summary>
	private List<SwipeStain> swipeStainList;
	private Transform dragTran1, dragTran2;
	private Vector3 relativeMopPos;
	private bool handleSuccess = false;
	private MopFloorTaskInfo mopTaskInfo;
	/// <summary>
	/// Screen-space gap between the mop's projected position and the pointer at drag start. It is
	/// added to every later pointer position, so the mop keeps its grab point instead of snapping
	/// under the pointer.
	/// </summary>
	private Vector2 offset;
	private List<Transform> dusterList;

	public CleanStain(MopFloorTaskInfo mopTaskInfo)
	{
		this.mopTaskInfo = mopTaskInfo;

		mopTran = mopTaskInfo.mopTran;
		mopTran.gameObject.SetActive(true);
		var initMopTran = mopTaskInfo.mopTranInfo;
		mopTran.SetParent(initMopTran.parent);
		mopTran.localPosition = initMopTran.localPosition;
		mopTran.localRotation = initMopTran.localRotation;
		mopTran.localScale = initMopTran.localScale;
		// The handle child's rotation is copied on its own, because copying the root's local
		// transform leaves child rotations untouched.
		mopTran.Find("Renwu_Dunbu_Gan").localRotation = initMopTran.Find("Renwu_Dunbu_Gan").localRotation;

		swipeStainList = new List<SwipeStain>();
		var temp = mopTaskInfo.GetComponentsInChildren<SwipeStain>();
		swipeStainList.AddRange(temp);
		dragTran1 = mopTaskInfo.transform.Find("MopFloor/DragPlane1");
		dragTran2 = mopTaskInfo.transform.Find("MopFloor/DragPlane2");

		dusterList = new List<Transform>();
		// Inactive heads are skipped, and the break after the first active head's children ends
		// the loop, so only that head's children become dusters.
		foreach (var tran in mopTaskInfo.mopHeadTranArr)
		{
			if (!tran.gameObject.activeSelf)
				continue;
			for (int i = 0; i < tran.childCount; i++)
			{
				var child = tran.GetChild(i);
				var position = child.position;
				position.y = mopTaskInfo.stainArr[0].position.y;
				dusterList.Add(child);
			}
			break;
		}
	}

	public bool IsSuccess()
	{
		return handleSuccess;
	}

	public void AddStainTran(Transform stainTran)
	{
		swipeStainList.Add(stainTran.GetComponent<SwipeStain>());
	}

	public void OnBeginDragMop(GameObject obj, PointerEventData data, GameObject interObj)
	{
		if (obj == this.mopTaskInfo.mopTran.gameObject)
		{
			var screenPos = Camera.main.WorldToScreenPoint(mopTran.transform.position);
			offset = new Vector2(screenPos.x, screenPos.y) - data.position;
		}
	}

	public void OnDragMop(GameObject obj, PointerEventData data, GameObject interObj)
	{
		if (obj == this.mopTaskInfo.mopTran.gameObject)
		{
			if (swipeStainList.Count == 0)
				return;

			// Example: with the mop projected at (400, 300) and the pointer at (380, 320) on
			// begin, the offset is (20, -20), so a later pointer at (500, 320) casts from (520,
			// 300).
			Ray ray = Camera.main.ScreenPointToRay(data.position + offset);
			RaycastHit hit;
			// A hit on the drag layer places the mop exactly there. Otherwise a default-layer hit
			// is clamped into the XZ bounds of DragPlane1's box and keeps the mop's height. If
			// neither ray hits, the mop stays put but wiping still runs.
			if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
			{
				mopTran.position = hit.point;
			}
			else if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DefaultLayerMask))
			{
				float posX = hit.point.x;
				float posZ = hit.point.z;
				var box = dragTran1.GetComponentInChildren<BoxCollider>();
				var bounds = box.bounds;
				// Example: with bounds x from -2 to 2, a hit at x = 3 gives x = 2; z is clamped
				// the same way.
				if (posX > bounds.max.x)
				{
					posX = bounds.max.x;
				}
				else if (posX < bounds.min.x)
				{
					posX = bounds.min.x;
				}

				if (posZ > bounds.max.z)
				{
					posZ = bounds.max.z;
				}
				else if (posZ < bounds.min.z)
				{
					posZ = bounds.min.z;
				}
				mopTran.position = new Vector3(posX, mopTran.position.y, posZ);
			}
			// Stays true only if no duster's ray reaches anything on the clean-up layer, and in
			// that case the wiping sound is paused below.
			var hasHit = true;
			for (int i = 0; i < dusterList.Count; i++)
			{
				var dust = dusterList[i];
				// World width of the duster's sphere collider, which is compared with the stain
				// mesh width to size the wipe.
				var radius = dust.GetComponent<SphereCollider>().bounds.size.x;
				// The ray is reused, now aimed from the camera through each duster point, and
				// every clean-up-layer hit along it is collected so overlapping stains are all
				// wiped.
				ray.origin = Camera.main.transform.position;
				ray.direction = dust.position - Camera.main.transform.position;
				var hits = Physics.RaycastAll(ray, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask);
				if (hits != null && hits.Length > 0)
				{
					hasHit = false;
					for (int j = 0; j < hits.Length; j++)
					{
						hit = hits[j];
						var collider = hit.collider.transform.GetComponent<MeshCollider>();
						var size = collider.bounds.size.x;
						// Capped at 1, so a dot never exceeds half the texture width. Example: a
						// width of 0.5 over a stain 2 wide gives 0.25, and with texWidth 512 the
						// dot size is 64.
						var ratio = radius / size;
						if (ratio > 1) ratio = 1;

						var swipeStain = hit.collider.transform.GetComponent<SwipeStain>();
						// A hit is ignored if its stain was already cleaned or never registered.
						if (swipeStain && swipeStainList.Contains(swipeStain))
						{
							EffectSound.ResumeSound(SoundName.tasktuodisound_td);
							int dotSize = (int)(ratio * swipeStain.texWidth / 2f);
							swipeStain.WipeDot(hit.textureCoord, dotSize);
							// A finished stain leaves the list and is hidden, so later rays no
							// longer reach it.
							if (swipeStain.handleSuccess)
							{
								swipeStainList.Remove(swipeStain);
								swipeStain.gameObject.SetActive(false);
							}
						}
					}
				}
			}
			if (hasHit)
				EffectSound.PauseSound(SoundName.tasktuodisound_td);
		}
	}

	public void OnEndDragMop(GameObject obj, PointerEventData data, GameObject interObj)
	{
		if (obj == this.mopTaskInfo.mopTran.gameObject)
		{
			EffectSound.PauseSound(SoundName.tasktuodisound_td);
			// Success is only checked when a drag ends, so clearing the last stain mid-drag is
			// reported after release.
			if (swipeStainList.Count == 0)
			{
				handleSuccess = true;
			}
		}
	}
}
