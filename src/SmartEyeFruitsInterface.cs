/*
 * Thin Android bridge. Each static method builds an AndroidJavaClass for the class named in
 * FullClassName and invokes one argument-less static method whose name comes from the matching
 * constant. No state is kept on the C# side, so every call creates a fresh class handle.
 */
using UnityEngine;
/// <summary>
/// 智能眼found水果接口
/// </summary>
public class SmartEyeFruitsInterface : MonoBehaviour
{
    //完整类名
    private const string FullClassName = "com.interjoy.sksmarteyefruits.SmartEyeFriuitsInterfaceUnity";
    //定义方法名
    private const string FUNC_INIT = "Init";
    private const string FUNC_OPEN_CAMERA = "OpenCamera";
    private const string FUNC_FIND_NEXT_PICTURE = "FindNextPicture";
    private const string FUNC_CLOSE_CAMERA = "CloseCamera";
    private const string FUNC_DESTROY = "Destroy";

    //初始化
    public static void Init()
    {
        // CallStatic resolves the method by name at runtime, so each constant must match the Java
        // method exactly.
        AndroidJavaClass javaClass = new AndroidJavaClass(FullClassName);
        javaClass.CallStatic(FUNC_INIT);
    }

    public static void OpenCamera()
    {
        AndroidJavaClass javaClass = new AndroidJavaClass(FullClassName);
        javaClass.CallStatic(FUNC_OPEN_CAMERA);
    }

    public static void FindNextPicture()
    {
        AndroidJavaClass javaClass = new AndroidJavaClass(FullClassName);
        javaClass.CallStatic(FUNC_FIND_NEXT_PICTURE);
    }

    public static void CloseCamera()
    {
        AndroidJavaClass javaClass = new AndroidJavaClass(FullClassName);
        javaClass.CallStatic(FUNC_CLOSE_CAMERA);
    }

    public static void Destroy()
    {
        AndroidJavaClass javaClass = new AndroidJavaClass(FullClassName);
        javaClass.CallStatic(FUNC_DESTROY);
    }

}
