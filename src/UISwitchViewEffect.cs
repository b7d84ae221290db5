/*
 * A full-screen effect that, also in edit mode, passes a center, radius and color to its shader's
 * material and blits the camera image through it each frame. The fields are hidden from the
 * Inspector and set from code. Start finds the shader by name before the base class starts.
 */
using UnityEngine;




[ExecuteInEditMode]

public class UISwitchViewEffect : ImageEffectBase

{

    [HideInInspector]

    public float centerX = 0;

    [HideInInspector]

    public float centerY = 0;

    [HideInInspector]

    public float radius = 10f;

    [HideInInspector]

    public Color color = Color.black;



    protected override void Start()

    {

        shader = Shader.Find("MyShader/UISwitchViewEffect");

        base.Start();



        Debug.Log("==========UISwitchViewEffect start");

        Debug.Log(Camera.main.gameObject.name);

        Debug.Log(gameObject.name);

        Debug.Log(enabled);

        Debug.Log(shader);

    }





    void OnRenderImage(RenderTexture source, RenderTexture destination)

    {

        material.SetFloat("_CenterX", centerX);

        material.SetFloat("_CenterY", centerY);

        material.SetFloat("_Radius", radius);



        material.SetColor("_Color", color);



        Graphics.Blit(source, destination, material);

    }





}
