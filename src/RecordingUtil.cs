/*
 * Records up to ten seconds from the default microphone into an AudioClip. It saves that clip's
 * samples as bytes under the persistent data folder, and later plays such a file back through a
 * temporary AudioSource object. StartRecord returns the clip that StopRecord must then be given.
 * The byte layout is whatever Utility's float and byte converters produce.
 */
using System.IO;
using UnityEngine;

public class RecordingUtil
{

    public const int SamplingRate = 44100;//录音采样率  
    public const int time = 10;//录音时长  

    public static  AudioClip StartRecord()
    {
        //停止正在进行的录制  
        Microphone.End(null);
        //开始录制  
        AudioClip recording = Microphone.Start(null, false, time, SamplingRate); //开始录制时间为10秒采样率44100  
        return recording;
    }

    public static void StopRecord(AudioClip clip,string filename)
    {
        int length;
        int position = Microphone.GetPosition(null);
        //GetPosition是获取的设备的指定位置  
        //返回录音剪辑中当前的样本位置（如果录音继续，则以样本为单位）  
        //这里position是一个0到44100*10之间的长整型  
        if (Microphone.IsRecording(null))
        {//在停止的时候判断是否还在录音  
         //如果在录制途中停止则假定剪辑录制了从开始到停止当前点的录音时间  
            length = position / SamplingRate;
        }
        else
        {
            length = time;
        }

        //停止录制  
        Microphone.End(null);//结束在指定device的录制   

        // Recordings shorter than one second are dropped: position 30000 gives 30000 / 44100 = 0,
        // while 88200 gives 2. The microphone has already been stopped by this point.
        if (length < 1)
        {
            return;
        }

        //Data是样本数据数组，此处float[] samples是储存data的数组(由Unity官方的例子所知)  
        float[] samples = new float[clip.samples * clip.channels];

        // The buffer spans the whole clip (samples * channels), so the file covers the full ten
        // seconds whatever length was computed.
        if (clip.GetData(samples, 0))
        {//GetData将从clip中复制samples数组长度的电平值到samples中  
            byte[] sample_data = Utility.FloatArrayToByteArray(samples);
            File.WriteAllBytes(Application.persistentDataPath+ "/" +filename, sample_data);
        }

        //将已录制的内容音量减半  
        float[] samples_Clip = samples;
        // samples_Clip is the same array as samples, and the file was already written, so the
        // saved data keeps full volume while only the clip is halved.
        for (int i = 0; i < samples_Clip.Length; ++i)
        {
            samples_Clip[i] = samples_Clip[i] * 0.5f;
        }
        //SetData将samples中当前的数据复制到clip的数据中    
        clip.SetData(samples_Clip, 0);
    }

    public static void PlayRecord(string filename)
    {
        //您可以从文件中提取出数据然后使用AudioClip.Create()创建一个新的片段  

        //读取本地文件
        byte[] loadFile = File.ReadAllBytes(Application.persistentDataPath+ "/"  + filename);
        if(loadFile == null)
        {
            return;
        }
        // The playback clip holds 2 * 44100 samples on one channel, which is two seconds at the
        // sampling rate.
        float[] loadSample = Utility.ByteArrayToFloatArray(loadFile);
        //读取出的数据放到float数组中 
        AudioClip loadClip = AudioClip.Create(filename, SamplingRate * 2, 1, SamplingRate, false);
        for (int i = 0; i < loadSample.Length; ++i)
        {
            loadSample[i] = loadSample[i] * 0.5f;
        }
        //然后把clip中的音频片段读取设置到clip上
        if (!loadClip.SetData(loadSample, 0))
        {
            Debug.LogError("PlayRecord :" + filename);
        }
        GameObject player = new GameObject(filename);
        AudioSource source = player.AddComponent<AudioSource>();
        source.clip = loadClip;
        source.Play();
        // The temporary player object is removed once the clip's length has elapsed.
        UnityEngine.Object.Destroy(player, loadClip.length);
    }
}
