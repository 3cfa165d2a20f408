using UnityEngine;

/// <summary>
/// Sample attachment point script. The role of an attachment point is to attach the appropriate model when 'slot' changes.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Slot that's being listened to.
	/// </summary>

	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	/// <summary>
	/// Not serialized, so the spawned child is not kept in saved data.
	/// </summary>
	[System.NonSerialized] GameObject mPrefab = null;
	[System.NonSerialized] GameObject mChild = null;

	/// <summary>
	/// Attach the appropriate model.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab keeps the existing child. Passing null only destroys the old child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform c = mChild.transform;
				// After parenting, the local transform is reset so the model sits exactly on the
				// attachment point.
				c.parent = t;
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
