/*
 * Gives an object a random look on Start by choosing one index, then applying that mesh to every
 * child MeshFilter and MeshCollider and that material to every child MeshRenderer. The same index
 * serves both arrays, so the two arrays line up entry by entry. ForceSelectMesh and ForceSelectMat
 * apply a given index to the mesh or the material alone. getIndex returns the index chosen in
 * Start, because the force methods never store theirs.
 */
using UnityEngine;
using UnityEngine.Video;
public class TrashMutiSelect : MonoBehaviour
{
    public Mesh[] meshes;
    public Material[] materials;

    /// <summary>
    /// Stays -1 when Start picks nothing, that is when both arrays are empty; when autoSelect is
    /// off it keeps its assigned value.
    /// </summary>
    public int mIndex = -1;
    public bool autoSelect = true;
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        if (autoSelect)
        {
            mIndex = -1;
            if (meshes != null && meshes.Length > 0)
            {
                // The integer form of Random.Range excludes the upper bound, so with 4 meshes the
                // index is 0 to 3.
                mIndex = UnityEngine.Random.Range(0, meshes.Length);
                Mesh mesh = meshes[mIndex];
                MeshFilter[] filters = this.gameObject.GetComponentsInChildren<MeshFilter>();
                if (filters != null)
                {
                    foreach (MeshFilter filter in filters)
                    {
                        filter.mesh = mesh;
                        filter.sharedMesh = mesh;
                    }
                }
                // Colliders get the same mesh so hit tests match what is drawn.
                MeshCollider[] colliders = this.gameObject.GetComponentsInChildren<MeshCollider>();
                if (colliders != null)
                {
                    foreach (MeshCollider col in colliders)
                    {
                        col.sharedMesh = mesh;
                    }
                }
            }
            if (materials != null && materials.Length > 0)
            {
                // A new index is drawn only when no mesh was chosen. Otherwise the mesh index is
                // reused, so materials needs at least as many entries as meshes, or the lookup
                // below goes out of range.
                if (mIndex == -1)
                {
                    mIndex = UnityEngine.Random.Range(0, materials.Length);
                }
                MeshRenderer[] mrs = this.gameObject.GetComponentsInChildren<MeshRenderer>();
                if (mrs != null)
                {
                    Material material = materials[mIndex];
                    foreach (MeshRenderer mr in mrs)
                    {
                        // The material is set both as instance and as shared material on each
                        // renderer.
                        mr.materials[0] = material;
                        mr.material = material;
                        mr.sharedMaterial = material;
                        mr.sharedMaterials[0] = material;
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ForceSelectMesh(int index)
    {
        // -1, the unset value, is ignored; other indexes are not range-checked.
        if (index == -1)
        {
            return;
        }

        // mIndex is left as it was, so getIndex still reports the Start choice.
        if (meshes != null && meshes.Length > 0)
        {
            Mesh mesh = meshes[index];
            MeshFilter[] filters = this.gameObject.GetComponentsInChildren<MeshFilter>();
            if (filters != null)
            {
                foreach (MeshFilter filter in filters)
                {
                    filter.mesh = mesh;
                    filter.sharedMesh = mesh;
                }
            }
            MeshCollider[] colliders = this.gameObject.GetComponentsInChildren<MeshCollider>();
            if (colliders != null)
            {
                foreach (MeshCollider col in colliders)
                {
                    col.sharedMesh = mesh;
                }
            }
        }
    }

    public void ForceSelectMat(int index)
    {
        if (index == -1)
        {
            return;
        }

        if (materials != null && materials.Length > 0)
        {
            MeshRenderer[] mrs = this.gameObject.GetComponentsInChildren<MeshRenderer>();
            if (mrs != null)
            {
                Material material = materials[index];
                foreach (MeshRenderer mr in mrs)
                {
                    mr.materials[0] = material;
                    mr.material = material;
                    mr.sharedMaterial = material;
                    mr.sharedMaterials[0] = material;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index picked in Start, or -1 if none was picked.
    /// </summary>
    public int getIndex()
    {
        return mIndex;
    }
}
