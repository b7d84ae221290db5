/*
 * Makes a bin react to trash drag messages from MessageDispatcher, but only for trash whose
 * recycle flag matches the bin's own. Dragging matching trash opens the lid and schedules a close
 * 1.5 seconds later, and each begin-drag or drag over the bin's collider restarts that timer.
 * Dropping over the collider moves the trash along a spline into the bin, then closes the lid,
 * hides the trash and sends a collected message. A drop anywhere else turns the trash's gravity
 * back on.
 */
using UnityEngine;
using com.ootii.Messages;

public class Ashbin : MonoBehaviour {
	public bool recycle;
	public Transform[] spline;
	public GameObject collider;
	private Animator animator;
	private Trash trash;
	private bool trigger;
	private int interactLayerMask;
	/// <summary>
	/// descr is the pending lid-close timer, and null means no close is waiting, which the drag
	/// handlers use to decide whether to play the open animation and sound. closeDescr is the
	/// pending close sound.
	/// </summary>
	private LTDescr descr,closeDescr;

	void Awake () {
		animator=GetComponentInChildren<Animator>();
		interactLayerMask=LayerMask.GetMask("InteractLayer");
	}

	void OnEnable() {
		MessageDispatcher.AddListener(Events.CLASSIFICATION_TRASH_BEGIN_DRAG,OnTrashBeginDrag);
		MessageDispatcher.AddListener(Events.CLASSIFICATION_TRASH_END_DRAG,OnTrashEndDrag);
		MessageDispatcher.AddListener (Events.CLASSIFICATION_TRASH_DRAG,OnTrashDrag);
	}
	void OnDisable(){
		MessageDispatcher.RemoveListener(Events.CLASSIFICATION_TRASH_BEGIN_DRAG,OnTrashBeginDrag);
		MessageDispatcher.RemoveListener(Events.CLASSIFICATION_TRASH_END_DRAG,OnTrashEndDrag);
		MessageDispatcher.RemoveListener (Events.CLASSIFICATION_TRASH_DRAG,OnTrashDrag);
	}

	private void OnTrashBeginDrag(IMessage message){
		Trash trash=message.Sender as Trash;
		if(trash.recycle==recycle){
			if (descr == null) {
				animator.Play ("kai");
				EffectSound.PlaySound (SoundName.tasktrashound_Openljtg);
			} else {
				// Cancelling before rescheduling keeps a single close pending, so repeated drags
				// only push the close further out.
				LeanTween.cancel(descr.id);
				descr = null;
			}
			descr = LeanTween.delayedCall (1.5f, () => {
				PlayAshbinClose();
				descr=null;
			});
		}
		if(trash.name.Equals("Renwu_gutou")){
			MessageDispatcher.SendMessage(Events.CLASSIFICATION_YUGUTOU_DRAGING,0);
		}
	}

	private void OnTrashEndDrag(IMessage message){
		Trash trash = message.Sender as Trash;
		if (trash.recycle == recycle) {
			bool returnTrash = true;
			bool trigger = false;
			// message.Data holds the pointer's screen position. The raycast is limited to
			// InteractLayer and counts only a hit on this bin's collider.
			Ray ray = Camera.main.ScreenPointToRay ((Vector2)message.Data);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, Mathf.Infinity, interactLayerMask)) {
				if (hit.collider.gameObject == collider) {
					trigger = true;
				}
			}		
			if (trigger) {
				if (trash.name.Equals ("Renwu_gutou")) {
					returnTrash = false;
					MessageDispatcher.SendMessage (Events.ANIMAL_CLAIM);
				}
				animator.Play ("kai");

				// LTSpline treats the first and last points as control handles, so the start and
				// end are repeated to make the path run from the trash to spline[1].
				Vector3[] lpts = new Vector3[5]{
					trash.transform.position,
					trash.transform.position,
					spline [0].position,
					spline [1].position,
					spline [1].position
					};			
				LTSpline ltSpline = new LTSpline (lpts);
				float time = 0.8f;
				// The enter sound plays at 0.4 seconds, halfway through the 0.8 second move.
				LeanTween.delayedCall (0.4f, () => { PlayTrashEnterAshbin();});
				LeanTween.scale (trash.gameObject, trash.transform.localScale*0.01f, time);
				LeanTween.rotateAroundLocal (trash.gameObject, new Vector3 (1, 1, 1), 360, time);
				LeanTween.move (trash.gameObject, ltSpline, time).setOnComplete (() => {
					// Cancels the drag-triggered close so the lid is not closed a second time
					// after this one.
					if (descr != null) {
						LeanTween.cancel(descr.id);
						descr = null;
					}
					PlayAshbinClose();
					trash.gameObject.SetActive (false);
					MessageDispatcher.SendMessage (this, Events.CLASSIFICATION_COLLECTED, trash.gameObject);
				});
			} else {
				trash.GetComponent<Rigidbody> ().useGravity = true;
			}
			// For this named trash, the drag-over message is sent unless a drop into the bin sent
			// ANIMAL_CLAIM instead.
			if (returnTrash && trash.name.Equals ("Renwu_gutou")) {
				MessageDispatcher.SendMessage (Events.CLASSIFICATION_YUGUTOU_DRAGING_OVER);
			}
		}
	}

	private void OnTrashDrag(IMessage message){
		Trash trash=message.Sender as Trash;
		if(trash.recycle==recycle){
			bool trigger = false;
			Ray ray = Camera.main.ScreenPointToRay ((Vector2)message.Data);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, Mathf.Infinity, interactLayerMask)) {
				if (hit.collider.gameObject == collider) {
					trigger = true;
				}
			}		
			if (trigger) {
				if (descr != null) {
					LeanTween.cancel(descr.id);
					descr = null;
				} else {
					animator.Play ("kai");
					EffectSound.PlaySound (SoundName.tasktrashound_Openljtg);
				}
				descr = LeanTween.delayedCall (1.5f, () => {
					descr=null;
					PlayAshbinClose();
				});
			}
		}
	}
	private void PlayTrashEnterAshbin(){
		EffectSound.PlaySound (SoundName.tasktrashsound_ok);
	}
	private void PlayAshbinClose(){
		animator.Play ("guan");
		// Restarting the 0.2 second delay means closes in quick succession play only one close
		// sound.
		if (closeDescr != null) {
			LeanTween.cancel (closeDescr.id);
			closeDescr = null;
		}
			closeDescr = LeanTween.delayedCall (0.2f, () => {
				EffectSound.PlaySound (SoundName.tasktrashound_Closeljtg);
				closeDescr=null;
		});
	}
}
