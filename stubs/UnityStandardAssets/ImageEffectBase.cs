// Unity Standard Assets stand-in (not its code): ImageEffectBase, the base of full-screen image effects.
// Start turns the effect off when it has no shader; material is made from the shader on first use.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    Material materialValue;

    protected virtual void Start()
    {
        if (!shader)
            enabled = false;
    }

    protected Material material
    {
        get
        {
            if (materialValue == null)
                materialValue = new Material(shader);
            return materialValue;
        }
    }
}
