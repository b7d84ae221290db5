using LuaFramework;
using System;
using UnityEngine;
/// <summary>
/// 声音名称文件
/// </summary>
public static class SoundName
{
    /// <summary>
    /// 创建 AudioClip
    /// </summary>
    /// <param name="subPath">资源子路径</param>
    /// <returns></returns>
    public static AudioClip CreateAudioClip(string subPath)
    {
        //去除后缀名
        int pointIndex = subPath.LastIndexOf(".");
        // LastIndexOf finds the last dot anywhere in the string, not only in the file name.
        // Example: "Sounds/music/livingroommusic.mp3" gives 28, and the text keeps the 28
        // characters before it. A null subPath throws here, before any load is tried.
        if (pointIndex != -1)
        {
            // The path is cut at the dot, so "Sounds/sharesound/car.wav" becomes
            // "Sounds/sharesound/car". The catalogue paths below have no extension and pass
            // through unchanged. Everything after the last dot is dropped, even a dot inside a
            // folder name.
            subPath = subPath.Substring(0, pointIndex);
        }

        // The path goes to the resource manager exactly as cut above; no root folder or prefix is
        // added here.
        string fullPath = subPath;

        //创建声音文件
        AudioClip clip = null;
        // One path is paired with one type, so the callback's array is read at index 0 only. The
        // clip is set only inside the callback. If the callback has not run when this call
        // returns, the method returns null.
        LuaHelper.GetResManager().LoadAssetSync(new string[] { fullPath }, new Type[] { typeof(AudioClip) }
        , (UnityEngine.Object[] resArr) =>
        {
            // The "as" cast gives null when the loaded object is not an AudioClip, so callers get
            // null rather than an exception. An empty result array would throw
            // IndexOutOfRangeException here.
            clip = resArr[0] as AudioClip;
        });

        //返回
        return clip;
    }
    #region 背景音乐
    /// <summary>
    /// 主界面背景音
    /// </summary>
    public static string livingroommusic = "Sounds/music/livingroommusic";
    /// <summary>
    /// 其他界面背景音
    /// </summary>
    public static string otherroommusic = "Sounds/music/otherroommusic";
    /// <summary>
    /// zhujiemian
    /// </summary>
    public static string zhujiemian = "Sounds/music/zhujiemian";
    /// <summary>
    /// 爸爸妈妈头痛声
    /// </summary>
    public static string bbmmtws = "Sounds/music/bbmmtws";
    /// <summary>
    /// 超喵滚铛铛恭喜你们
    /// </summary>
    public static string cmgdxgn = "Sounds/music/cmgdxgn";
    /// <summary>
    /// 让我们去寻觅
    /// </summary>
    public static string rwmdqsj = "Sounds/music/rwmdqsj";


    /// <summary>
    /// 熊孩子过年祝福音
    /// </summary>
    public static string dtezNewYear_01 = "Sounds/newyear/NY_ZhuFu01";
    /// <summary>
    /// 熊孩子过年祝福音
    /// </summary>
    public static string dtezNewYear_02 = "Sounds/newyear/NY_ZhuFu02";

    #endregion

    #region 通用音效
  
    /// <summary>
    /// 中间界面结束
    /// </summary>
    public static string share_MiddleFinish = "Sounds/sharesound/share_MiddleFinish";
    /// <summary>
    /// This sits among the shared sounds under Sounds/sharesound, though its name carries the
    /// tasktrash prefix used by the 垃圾 entries further down. Like every field here, it is a mutable
    /// public static string, so any code can repoint it at runtime.
    /// </summary>
    public static string tasktrashsound_djwp = "Sounds/sharesound/tasktrashsound_djwp";
    /// <summary>
    /// 人物行走
    /// </summary>
    public static string share_boyfootsteps = "Sounds/sharesound/share_boyfootsteps";
    /// <summary>
    /// 星星飘出音效
    /// </summary>
    public static string share_starflash = "Sounds/sharesound/share_starflash";
    /// <summary>
    /// 点开任务界面的音效
    /// </summary>
    public static string home_renwulist1 = "Sounds/sharesound/home_renwulist1";
    /// <summary>
    /// 关闭任务界面的音效
    /// </summary>
    public static string home_renwulist2 = "Sounds/sharesound/home_renwulist2";
    /// <summary>
    /// 车行驶音
    /// </summary>
    public static string car = "Sounds/sharesound/car";
    /// <summary>
    /// 任务启动前的鼓励音效
    /// </summary>
    public static string good = "Sounds/sharesound/good";
    /// <summary>
    /// 嘉嘉助手点击第三任务栏
    /// </summary>
    public static string ok_jixunuli = "Sounds/sharesound/ok_jixunuli";
    /// <summary>
    /// 嘉嘉助手点击第一任务栏
    /// </summary>
    public static string ok_nizhenbang = "Sounds/sharesound/ok_nizhenbang";
    /// <summary>
    /// 嘉嘉助手点击第四任务栏
    /// </summary>
    public static string ok_nizhenliaobuqi = "Sounds/sharesound/ok_nizhenliaobuqi";
    /// <summary>
    /// 嘉嘉助手点击第二任务栏
    /// </summary>
    public static string ok_taibangla = "Sounds/sharesound/ok_taibangla";
    /// <summary>
    /// 嘉嘉助手点击领取奖励秘银星座
    /// </summary>
    public static string ok_zuodezhenhao = "Sounds/sharesound/ok_zuodezhenhao";
    /// <summary>
    /// 休息睡觉三个的语音回复
    /// </summary>
    public static string jzzx_sleep = "Sounds/sharesound/jzzx_sleep";
    /// <summary>
    /// 休息好了三个的语音回复
    /// </summary>
    public static string jzzx_haverest = "Sounds/sharesound/jzzx_haverest";
    /// <summary>
    /// 进家#欢迎词
    /// </summary>
    public static string home_huanyingci01 = "Sounds/sharesound/home_huanyingci01";
    /// <summary>
    /// 进家#欢迎词2
    /// </summary>
    public static string home_huanyingci02 = "Sounds/sharesound/home_huanyingci02";
    /// <summary>
    /// 催促状态中的水龙头提示音
    /// </summary>
    public static string home_tip_water = "Sounds/sharesound/home_tip_water";

    /// <summary>
    /// 出现指示冰箱的提示音
    /// </summary>
    public static string home_tip_bingxiang = "Sounds/sharesound/Home_Tip_BingXiang";
    /// <summary>
    /// 指示阿呆的提示音
    /// </summary>
    public static string home_tip_fadai = "Sounds/sharesound/Home_Tip_FaDai";
    /// <summary>
    /// 提示音
    /// </summary>
    public static string dingding = "Sounds/sharesound/dingding";
    /// <summary>
    /// 开始任务选星的音效
    /// </summary>
    public static string stargo = "Sounds/sharesound/stargo";
    /// <summary>
    /// 任务完成分数少的音效
    /// </summary>
    public static string starok = "Sounds/sharesound/starok";
    /// <summary>
    /// 铃声
    /// </summary>
    public static string zhongbiao = "Sounds/sharesound/zhongbiaoDiDa";
    /// <summary>
    /// 门铃
    /// </summary>
    public static string menLing = "Sounds/sharesound/MenLing";
    /// <summary>
    /// 星空屏保音效
    /// </summary>
    public static string XingKong = "Sounds/sharesound/XingKong";
    /// <summary>
    /// 手机音效
    /// </summary>
    public static string phone = "Sounds/sharesound/phone";
    /// <summary>
    /// 喷水音效
    /// </summary>
    public static string penshui = "Sounds/sharesound/PenShui";

    #endregion

    #region 打扫卫生
    /// <summary>
    /// 剧情6_2
    /// </summary>
    public static string daWeiKouBX_JuQing06 = "Task/FoodFinishing/FoodFinishingSounds/DaWeiKouBX_JuQing06";
    /// <summary>
    /// 剧情7_3
    /// </summary>
    public static string daWeiKouBX_JuQing07 = "Task/FoodFinishing/FoodFinishingSounds/DaWeiKouBX_JuQing07";

    /// <summary>
    /// 点电视盖
    /// </summary>
    public static string daWeiKouBX_DianShiWu = "Task/FoodFinishing/FoodFinishingSounds/DaWeiKouBX_DianShiWu";

    /// <summary>
    /// 放食物
    /// </summary>
    public static string daWeiKouBX_FangShiWu = "Task/FoodFinishing/FoodFinishingSounds/DaWeiKouBX_FangShiWu";

    /// <summary>
    /// 购物车
    /// </summary>
    public static string daWeiKouBX_GouWuChe = "Task/FoodFinishing/FoodFinishingSounds/GouWuChe";

    #endregion
    #region 爸爸电冰箱
    /// <summary>
    /// 剧情起床时
    /// </summary>
    public static string dianBingXiang_JuQing01 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing01";
    /// <summary>
    /// 剧情等待
    /// </summary>
    public static string dianBingXiang_JuQing02 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing02";
    /// <summary>
    /// 剧情1_2
    /// </summary>
    public static string dianBingXiang_JuQing03 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing03";
    /// <summary>
    /// 剧情2_2
    /// </summary>
    public static string dianBingXiang_JuQing04 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing04";
    /// <summary>
    /// 剧情3_3
    /// </summary>
    public static string dianBingXiang_JuQing05 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing05";
    /// <summary>
    /// 剧情6_3
    /// </summary>
    public static string dianBingXiang_JuQing06 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing06";
    /// <summary>
    /// 吃冰棒时
    /// </summary>
    public static string dianBingXiang_ChiBingBang = "Task/Refrigerator/TaskDianBingXiangSounds/ChiBingBang";
    /// <summary>
    /// 吃冰激凌时
    /// </summary>
    public static string dianBingXiang_ChiBingJiLing = "Task/Refrigerator/TaskDianBingXiangSounds/ChiBingJiLing";
    /// <summary>
    /// 吸管寅了时
    /// </summary>
    public static string dianBingXiang_XiGuanYinLiao = "Task/Refrigerator/TaskDianBingXiangSounds/XiGuanYinLiao";
    /// <summary>
    /// 置了时
    /// </summary>
    public static string dianBingXiang_ZhiLiao = "Task/Refrigerator/TaskDianBingXiangSounds/ZhiLiao";
    /// <summary>
    /// 滚动条01
    /// </summary>
    public static string dianBingXiang_DianBingXiang_UI01 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_UI01";
    /// <summary>
    /// 滚动条02
    /// </summary>
    public static string dianBingXiang_DianBingXiang_UI02 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_UI02";
    /// <summary>
    /// 滚动条03
    /// </summary>
    public static string dianBingXiang_DianBingXiang_UI03 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_UI03";
    /// <summary>
    /// 剧情2
    /// </summary>
    public static string dianBingXiang_JuQing10 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing10";
    /// <summary>
    /// 剧情3
    /// </summary>
    public static string dianBingXiang_JuQing11 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing11";
    /// <summary>
    /// 剧情4
    /// </summary>
    public static string dianBingXiang_JuQing12 = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_JuQing12";
    /// <summary>
    /// 点抽屉
    /// </summary>
    public static string dianBingXiang_DianChouTi = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_DianChouTi";
    /// <summary>
    /// 放抽屉
    /// </summary>
    public static string dianBingXiang_FangChouTi = "Task/Refrigerator/TaskDianBingXiangSounds/DianBingXiang_FangChouTi";
    #endregion

    #region 捉迷藏
    /// <summary>
    /// 电器1
    /// </summary>
    public static string zhuoMiCang_Item01 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_Item01";
    /// <summary>
    /// 电器2
    /// </summary>
    public static string zhuoMiCang_Item02 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_Item02";
    /// <summary>
    /// 船
    /// </summary>
    public static string zhuoMiCang_ChuanQi = "Task/HideAndSeek/HideAndSeeksounds/ChuanQi";
    /// <summary>
    /// 沪西亮
    /// </summary>
    public static string zhuoMiCang_HuXiJi = "Task/HideAndSeek/HideAndSeeksounds/HuXiJi";
    /// <summary>
    /// 进入剧情前的音效
    /// </summary>
    public static string zhuoMiCang_JuQing01 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing01";
    /// <summary>
    /// 剧情0_2
    /// </summary>
    public static string zhuoMiCang_JuQing02 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing02";
    /// <summary>
    /// 剧情01_2
    /// </summary>
    public static string zhuoMiCang_JuQing03 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing03";
    /// <summary>
    /// 剧情08_1
    /// </summary>
    public static string zhuoMiCang_JuQing04 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing04";
    /// <summary>
    /// 剧情09_1
    /// </summary>
    public static string zhuoMiCang_JuQing05 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing05";
    /// <summary>
    /// 剧情10_2
    /// </summary>
    public static string zhuoMiCang_JuQing06 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing06";
    /// <summary>
    /// 剧情12_2
    /// </summary>
    public static string zhuoMiCang_JuQing07 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing07";
    /// <summary>
    /// 剧情14_3
    /// </summary>
    public static string zhuoMiCang_JuQing08 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing08";
    /// <summary>
    /// 剧情15_1
    /// </summary>
    public static string zhuoMiCang_JuQing09 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing09";
    /// <summary>
    /// 剧情16_1
    /// </summary>
    public static string zhuoMiCang_JuQing10 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing10";
    /// <summary>
    /// 剧情01
    /// </summary>
    public static string zhuoMiCang_JuQing11 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing11";
    /// <summary>
    /// 剧情02
    /// </summary>
    public static string zhuoMiCang_JuQing12 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing12";
    /// <summary>
    /// 剧情03
    /// </summary>
    public static string zhuoMiCang_JuQing13 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing13";
    /// <summary>
    /// 剧情04
    /// </summary>
    public static string zhuoMiCang_JuQing14 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing14";
    /// <summary>
    /// 剧情05
    /// </summary>
    public static string zhuoMiCang_JuQing15 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing15";
    /// <summary>
    /// 剧情06
    /// </summary>
    public static string zhuoMiCang_JuQing16 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing16";
    /// <summary>
    /// 剧情07
    /// </summary>
    public static string zhuoMiCang_JuQing17 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing17";
    /// <summary>
    /// 剧情08
    /// </summary>
    public static string zhuoMiCang_JuQing18 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing18";
    /// <summary>
    /// 剧情09
    /// </summary>
    public static string zhuoMiCang_JuQing19 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing19";
    /// <summary>
    /// 剧情10
    /// </summary>
    public static string zhuoMiCang_JuQing20 = "Task/HideAndSeek/HideAndSeeksounds/ZhuoMiCang_JuQing20";

    #endregion

    #region 点熨斗

    /// <summary>
    /// 灭火器
    /// </summary>
    public static string mieHuoQi = "Task/ElectricIron/taskdianyundou/MieHuoQi";
    /// <summary>
    /// 灭火烟
    /// </summary>
    public static string mieHuoTan = "Task/ElectricIron/taskdianyundou/MieHuoTan";
    /// <summary>
    /// 水流出来
    /// </summary>
    public static string shuiTongDaoShui = "Task/ElectricIron/taskdianyundou/ShuiTongDaoShui";
    /// <summary>
    /// 拨动点熨斗的开关
    /// </summary>
    public static string dianYunDouKaiGuan = "Task/ElectricIron/taskdianyundou/DianYunDouKaiGuan";
    /// <summary>
    /// 奶瓶或其它落地
    /// </summary>
    public static string diaoLuo = "Task/ElectricIron/taskdianyundou/DiaoLuo";
    /// <summary>
    /// 飞机闯入屋子
    /// </summary>
    public static string diDi = "Task/ElectricIron/taskdianyundou/DiDi";

    /// <summary>
    /// 我知道了
    /// </summary>
    public static string dianYunDou_Wozhidaole = "Task/ElectricIron/taskdianyundou/Wozhidaole";
    /// <summary>
    /// 进入剧情时得音效
    /// </summary>
    public static string dianYunDou_JuQing01 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing01";
    /// <summary>
    /// 1_1
    /// </summary>
    public static string dianYunDou_JuQing02 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing02";
    /// <summary>
    /// 1_3
    /// </summary>
    public static string dianYunDou_JuQing03 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing03";
    /// <summary>
    /// 2_3
    /// </summary>
    public static string dianYunDou_JuQing04 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing04";
    /// <summary>
    /// 3_3
    /// </summary>
    public static string dianYunDou_JuQing05 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing05";
    /// <summary>
    /// 4_3
    /// </summary>
    public static string dianYunDou_JuQing06 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing06";
    /// <summary>
    /// 5_3
    /// </summary>
    public static string dianYunDou_JuQing07 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing07";
    /// <summary>
    /// 6_3
    /// </summary>
    public static string dianYunDou_JuQing08 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing08";
    /// <summary>
    /// 7_3
    /// </summary>
    public static string dianYunDou_JuQing09 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing09";
    /// <summary>
    /// 8_3
    /// </summary>
    public static string dianYunDou_JuQing10 = "Task/ElectricIron/taskdianyundou/DianYunDou_JuQing10";
    /// <summary>
    /// UI01
    /// </summary>
    public static string dianYunDou_UI01 = "Task/ElectricIron/taskdianyundou/DianYunDou_UI01";
    /// <summary>
    /// UI02
    /// </summary>
    public static string dianYunDou_UI02 = "Task/ElectricIron/taskdianyundou/DianYunDou_UI02";
    /// <summary>
    /// UI03
    /// </summary>
    public static string dianYunDou_UI03 = "Task/ElectricIron/taskdianyundou/DianYunDou_UI03";
    /// <summary>
    /// 韵衣服
    /// </summary>
    public static string dianYunDou_Yunyifu = "Task/ElectricIron/taskdianyundou/Yunyifu";

    #endregion

    #region 洗衣服
    /// <summary>
    /// 剧情过去清理时的
    /// </summary>
    public static string xiYiFu_JuQing01 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing01";
    /// <summary>
    /// 剧情1_1
    /// </summary>
    public static string xiYiFu_JuQing02 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing02";
    /// <summary>
    /// 剧情1_3
    /// </summary>
    public static string xiYiFu_JuQing03 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing03";
    /// <summary>
    /// 剧情2_3
    /// </summary>
    public static string xiYiFu_JuQing04 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing04";
    /// <summary>
    /// 剧情3_3
    /// </summary>
    public static string xiYiFu_JuQing05 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing05";
    /// <summary>
    /// 剧情8_3
    /// </summary>
    public static string xiYiFu_JuQing06 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing06";
    /// <summary>
    /// 剧情11_3
    /// </summary>
    public static string xiYiFu_JuQing07 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing07";
    /// <summary>
    /// 剧情15_4
    /// </summary>
    public static string xiYiFu_JuQing08 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing08";
    /// <summary>
    /// 剧情16_3
    /// </summary>
    public static string xiYiFu_JuQing09 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing09";
    /// <summary>
    /// 剧情19_4
    /// </summary>
    public static string xiYiFu_JuQing10 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_JuQing10";
    /// <summary>
    /// UI01
    /// </summary>
    public static string xiYiFu_UI01 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_UI01";
    /// <summary>
    /// UI02
    /// </summary>
    public static string xiYiFu_UI02 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_UI02";
    /// <summary>
    /// UI03
    /// </summary>
    public static string xiYiFu_UI03 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_UI03";
    /// <summary>
    /// UI04
    /// </summary>
    public static string xiYiFu_UI04 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_UI04";
    /// <summary>
    /// UI05
    /// </summary>
    public static string xiYiFu_UI05 = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_UI05";
    /// <summary>
    /// 转换器的开关
    /// </summary>
    public static string xiYiFu_KaiGuanxyj = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiFu_KaiGuanxyj";
    /// <summary>
    /// 点击键
    /// </summary>
    public static string xiYiFu_DianJi = "Task/DoTheLaundry/DoTheLaundrySonds/DianJi";
    /// <summary>
    /// 放洗衣机
    /// </summary>
    public static string xiYiFu_FangXiYiJi = "Task/DoTheLaundry/DoTheLaundrySonds/FangXiYiJi";
    /// <summary>
    /// 放衣服框
    /// </summary>
    public static string xiYiFu_FangYiFuKuang = "Task/DoTheLaundry/DoTheLaundrySonds/FangYiFuKuang";
    /// <summary>
    /// 挂衣服
    /// </summary>
    public static string xiYiFu_Guayifu = "Task/DoTheLaundry/DoTheLaundrySonds/Guayifu";
    /// <summary>
    /// 量衣架（取钢丝的时候）
    /// </summary>
    public static string xiYiFu_LiangYiJia = "Task/DoTheLaundry/DoTheLaundrySonds/LiangYiJia";
    /// <summary>
    /// 盒盖关
    /// </summary>
    public static string xiYiFu_HeGuan = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiJi_HeGuan";
    /// <summary>
    /// 盒盖开
    /// </summary>
    public static string xiYiFu_HeKai = "Task/DoTheLaundry/DoTheLaundrySonds/XiYiJi_HeKai";
    #endregion

    #region 刻瓶子
    /// <summary>
    /// 剧情开始的音效
    /// </summary>
    public static string kePeng_JuQing01 = "Task/KePeng/KePengSounds/KePeng_JuQing01";
    /// <summary>
    /// 剧情3
    /// </summary>
    public static string kePeng_JuQing02 = "Task/KePeng/KePengSounds/KePeng_JuQing02";
    /// <summary>
    /// 剧情4
    /// </summary>
    public static string kePeng_JuQing03 = "Task/KePeng/KePengSounds/KePeng_JuQing03";
    /// <summary>
    /// 剧情18
    /// </summary>
    public static string kePeng_JuQing04 = "Task/KePeng/KePengSounds/KePeng_JuQing04";
    /// <summary>
    /// 剧情25
    /// </summary>
    public static string kePeng_JuQing05 = "Task/KePeng/KePengSounds/KePeng_JuQing05";
    /// <summary>
    /// 剧情26
    /// </summary>
    public static string kePeng_JuQing06 = "Task/KePeng/KePengSounds/KePeng_JuQing06";
    /// <summary>
    /// 剧情27
    /// </summary>
    public static string kePeng_JuQing07 = "Task/KePeng/KePengSounds/KePeng_JuQing07";
    /// <summary>
    /// 剧情28
    /// </summary>
    public static string kePeng_JuQing08 = "Task/KePeng/KePengSounds/KePeng_JuQing08";
    /// <summary>
    /// 剧情29
    /// </summary>
    public static string kePeng_JuQing09 = "Task/KePeng/KePengSounds/KePeng_JuQing09";
    /// <summary>
    /// 剧情30
    /// </summary>
    public static string kePeng_JuQing10 = "Task/KePeng/KePengSounds/KePeng_JuQing10";
    /// <summary>
    /// 剧情31
    /// </summary>
    public static string kePeng_JuQing11 = "Task/KePeng/KePengSounds/KePeng_JuQing11";
    /// <summary>
    /// 剧情32
    /// </summary>
    public static string kePeng_JuQing12 = "Task/KePeng/KePengSounds/KePeng_JuQing12";
    /// <summary>
    /// 剧情33
    /// </summary>
    public static string kePeng_JuQing13 = "Task/KePeng/KePengSounds/KePeng_JuQing13";
    /// <summary>
    /// 剧情34
    /// </summary>
    public static string kePeng_JuQing14 = "Task/KePeng/KePengSounds/KePeng_JuQing14";
    /// <summary>
    /// 剧情35
    /// </summary>
    public static string kePeng_JuQing15 = "Task/KePeng/KePengSounds/KePeng_JuQing15";
    /// <summary>
    /// 花瓶扫
    /// </summary>
    public static string kePeng_huapingsao = "Task/KePeng/KePengSounds/huapingsao";
    /// <summary>
    /// 点物
    /// </summary>
    public static string kePeng_DianWu = "Task/KePeng/KePengSounds/DianWu";
    /// <summary>
    /// 放物
    /// </summary>
    public static string kePeng_FangWu = "Task/KePeng/KePengSounds/FangWu";

    #endregion

    #region 洗衣机
    /// <summary>
    /// 剧情6_3
    /// </summary>
    public static string xiYiJi_JuQing01 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing01";
    /// <summary>
    /// 剧情7_3
    /// </summary>
    public static string xiYiJi_JuQing02 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing02";
    /// <summary>
    /// 剧情9_4
    /// </summary>
    public static string xiYiJi_JuQing03 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing03";
    /// <summary>
    /// 剧情10_4
    /// </summary>
    public static string xiYiJi_JuQing04 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing04";
    /// <summary>
    /// 剧情11_4
    /// </summary>
    public static string xiYiJi_JuQing05 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing05";
    /// <summary>
    /// 剧情12_4
    /// </summary>
    public static string xiYiJi_JuQing06 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing06";
    /// <summary>
    /// 剧情13_4
    /// </summary>
    public static string xiYiJi_JuQing07 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing07";
    /// <summary>
    /// 剧情14_5
    /// </summary>
    public static string xiYiJi_JuQing08 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing08";
    /// <summary>
    /// 剧情15_3
    /// </summary>
    public static string xiYiJi_JuQing09 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing09";
    /// <summary>
    /// 剧情19_3
    /// </summary>
    public static string xiYiJi_JuQing10 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing10";
    /// <summary>
    /// 剧情20_4
    /// </summary>
    public static string xiYiJi_JuQing11 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing11";
    /// <summary>
    /// 剧情21_4
    /// </summary>
    public static string xiYiJi_JuQing12 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing12";
    /// <summary>
    /// 剧情22_2
    /// </summary>
    public static string xiYiJi_JuQing13 = "Task/WashingMachine/taskxiyiji/XiYiJi_JuQing13";
    /// <summary>
    /// UI03
    /// </summary>
    public static string xiYiJi_UI03 = "Task/WashingMachine/taskxiyiji/XiYiJi_UI03";
    /// <summary>
    /// UI04
    /// </summary>
    public static string xiYiJi_UI04 = "Task/WashingMachine/taskxiyiji/XiYiJi_UI04";
    /// <summary>
    /// 点击键
    /// </summary>
    public static string xiYiJi_DianJi = "Task/WashingMachine/taskxiyiji/DianJi";
    /// <summary>
    /// 洗衣机晃动音效
    /// </summary>
    public static string XiYiJiHuangDong = "Task/WashingMachine/taskxiyiji/XiYiJiHuangDong";
    /// <summary>
    /// 点点
    /// </summary>
    public static string XiYiJiDiDi = "Task/WashingMachine/taskxiyiji/DiDi";
    #endregion

    #region 蜡烛

    /// <summary>
    /// 剧情启动时的音效
    /// </summary>
    public static string laZhu_JuQing00 = "Task/CandleFires/tasklazhu/LaZhu_JuQing00";
    /// <summary>
    /// 剧情11_3
    /// </summary>
    public static string laZhu_JuQing01 = "Task/CandleFires/tasklazhu/LaZhu_JuQing01";
    /// <summary>
    /// 剧情13_3
    /// </summary>
    public static string laZhu_JuQing02 = "Task/CandleFires/tasklazhu/LaZhu_JuQing02";
    /// <summary>
    /// 剧情15_2
    /// </summary>
    public static string laZhu_JuQing03 = "Task/CandleFires/tasklazhu/LaZhu_JuQing03";
    /// <summary>
    /// 剧情25_1
    /// </summary>
    public static string laZhu_JuQing04 = "Task/CandleFires/tasklazhu/LaZhu_JuQing04";
    /// <summary>
    /// 剧情26_1
    /// </summary>
    public static string laZhu_JuQing05 = "Task/CandleFires/tasklazhu/LaZhu_JuQing05";
    /// <summary>
    /// 剧情27_1
    /// </summary>
    public static string laZhu_JuQing06 = "Task/CandleFires/tasklazhu/LaZhu_JuQing06";
    /// <summary>
    /// UI01
    /// </summary>
    public static string laZhu_UI01 = "Task/CandleFires/tasklazhu/LaZhu_UI01";
    /// <summary>
    /// UI02
    /// </summary>
    public static string laZhu_UI02 = "Task/CandleFires/tasklazhu/LaZhu_UI02";
    /// <summary>
    /// UI03
    /// </summary>
    public static string laZhu_UI03 = "Task/CandleFires/tasklazhu/LaZhu_UI03";
    /// <summary>
    /// UI04
    /// </summary>
    public static string laZhu_UI04 = "Task/CandleFires/tasklazhu/LaZhu_UI04";
    /// <summary>
    /// 我知道了
    /// </summary>
    public static string laZhu_Wozhidaole = "Task/CandleFires/tasklazhu/Wozhidaole";
    #endregion
    #region 叠被子
    /// <summary>
    /// 叠被子
    /// </summary>
    public static string dieBeiZi = "Task/FoldQuiltCloth/taskbeizi/DieBeiZi";
    /// <summary>
    /// 放枕头
    /// </summary>
    public static string fangZhenTou = "Task/FoldQuiltCloth/taskbeizi/fangZhenTou";
    /// <summary>
    /// 铺平被子
    /// </summary>
    public static string puPingBeiZi = "Task/FoldQuiltCloth/taskbeizi/puPingBeiZi";
    /// <summary>
    /// 伸懒腰
    /// </summary>
    public static string shenLanYao = "Task/FoldQuiltCloth/taskbeizi/shenLanYao";
    /// <summary>
    /// 水交变成碰碰声
    /// </summary>
    public static string shuiJiao = "Task/FoldQuiltCloth/taskbeizi/shuiJiao";
    /// <summary>
    /// 剧情开始的音效
    /// </summary>
    public static string dieBeiZi_JuQing01 = "Task/FoldQuiltCloth/taskbeizi/DieBeiZi_JuQing01";
    /// <summary>
    /// 剧情2_4
    /// </summary>
    public static string dieBeiZi_JuQing02 = "Task/FoldQuiltCloth/taskbeizi/DieBeiZi_JuQing02";
    /// <summary>
    /// 敬车
    /// </summary>
    public static string jingCheAudio = "Task/FoldQuiltCloth/taskbeizi/tasktoysound_qc001";

    #endregion
    #region 书

    /// <summary>
    /// 剧情更换时的音效
    /// </summary>
    public static string tuShu_JuQing01 = "Task/ArrangeTheBooks/tasktushu/TuShu_JuQing01";
    /// <summary>
    /// 剧情起来时
    /// </summary>
    public static string tuShu_JuQing02 = "Task/ArrangeTheBooks/tasktushu/TuShu_JuQing02";
    /// <summary>
    /// 恢复到倒数第二次拖起来放时
    /// </summary>
    public static string taskbooksound_back = "Task/ArrangeTheBooks/tasktushu/taskbooksound_back";
    /// <summary>
    /// 书放好之后
    /// </summary>
    public static string taskbooksound_ok = "Task/ArrangeTheBooks/tasktushu/taskbooksound_ok";

    #endregion

    #region 餐具
    /// <summary>
    /// 碗干净了
    /// </summary>
    public static string taskscrub_wan = "Sounds/taskcanju/taskscrub_wan";
    /// <summary>
    /// Same folder and taskscrub_ naming as 碗干净了 above; only the suffix tells the clips apart.
    /// </summary>
    public static string taskscrub_pz = "Sounds/taskcanju/taskscrub_pz";
    /// <summary>
    /// Same folder and naming as the two lines above. The suffix is the only part that differs from
    /// taskscrub_pz.
    /// </summary>
    public static string taskscrub_kz = "Sounds/taskcanju/taskscrub_kz";
    /// <summary>
    /// 点击食指开关
    /// </summary>
    public static string taskscrub_sz = "Sounds/taskcanju/taskscrub_sz";
    /// <summary>
    /// 点击处洗按钮
    /// </summary>
    public static string taskscrub_cx = "Sounds/taskcanju/taskscrub_cx";
    /// <summary>
    /// 出水的声音
    /// </summary>
    public static string taskscrub_cs = "Sounds/taskcanju/taskscrub_cs";
    /// <summary>
    /// 出沾油器进槽声音
    /// </summary>
    public static string taskscrub_cangyin = "Sounds/taskcanju/taskscrub_cangyin";
    /// <summary>
    /// 出沾油器选择返回声音
    /// </summary>
    public static string taskscrub_cangyin01 = "Sounds/taskcanju/taskscrub_cangyin01";
    /// <summary>
    /// 洗餐具剧情
    /// </summary>
    public static string taskscrub_boy_canju = "Sounds/taskcanju/taskscrub_boy_canju";
    /// <summary>
    /// 筷子声音
    /// </summary>
    public static string taskscrub_cj_kuaizi = "Sounds/taskcanju/taskscrub_cj_kuaizi";
    /// <summary>
    /// 盘子的碰撞音效
    /// </summary>
    public static string taskscrub_cj_panzi = "Sounds/taskcanju/taskscrub_cj_panzi";
    /// <summary>
    /// 勺子掉落
    /// </summary>
    public static string taskscrub_cj_shaozi = "Sounds/taskcanju/taskscrub_cj_shaozi";
    /// <summary>
    /// 碗的碰撞音效
    /// </summary>
    public static string taskscrub_cj_wan = "Sounds/taskcanju/taskscrub_cj_wan";
    #endregion
    #region visit问候尊重
    /// <summary>
    /// 闹钟开场
    /// </summary>
    public static string visit_clockvoice = "Sounds/visitsound/visit_clockvoice";
    /// <summary>
    /// 电热炉开关
    /// </summary>
    public static string visit_binxiangkaiguan = "Sounds/visitsound/visit_binxiangkaiguan";
    /// <summary>
    /// 打开水龙头声音
    /// </summary>
    public static string visit_shuilongtouliushui = "Sounds/visitsound/visit_shuilongtouliushui";
    /// <summary>
    /// 椅子移动
    /// </summary>
    public static string visit_woodchair = "Sounds/visitsound/visit_woodchair";
    /// <summary>
    /// 打开窗户
    /// </summary>
    public static string visit_openwindow = "Sounds/visitsound/visit_openwindow";
    /// <summary>
    /// 关闭窗户
    /// </summary>
    public static string visit_closewindow = "Sounds/visitsound/visit_closewindow";
    /// <summary>
    /// 开柜子
    /// </summary>
    public static string visit_openlocker = "Sounds/visitsound/visit_openlocker";
    /// <summary>
    /// 开门
    /// </summary>
    public static string visit_openwooddoor = "Sounds/visitsound/visit_openwooddoor";
    /// <summary>
    /// 马桶盖
    /// </summary>
    public static string visit_toiletlid = "Sounds/visitsound/visit_toiletlid";
    /// <summary>
    /// 拖鞋声
    /// </summary>
    public static string visit_tuoxie = "Sounds/visitsound/visit_tuoxie";
    /// <summary>
    /// 嘎嘎叫
    /// </summary>
    public static string visit_duckyell = "Sounds/visitsound/visit_duckyell";
    /// <summary>
    /// 淋浴声
    /// </summary>
    public static string visit_linyushuiliusheng = "Sounds/visitsound/visit_linyushuiliusheng";
    /// <summary>
    /// 烧热水器
    /// </summary>
    public static string visit_openwsher = "Sounds/visitsound/visit_openwsher";
    /// <summary>
    /// 打开推拉门
    /// </summary>
    public static string visit_opentuilamen = "Sounds/visitsound/visit_opentuilamen";
    /// <summary>
    /// 关闭推拉门
    /// </summary>
    public static string visit_closetuilamen = "Sounds/visitsound/visit_closetuilamen";
    /// <summary>
    /// 鸟
    /// </summary>
    public static string visit_birds = "Sounds/visitsound/visit_birds";
    
    /// <summary>
    /// 关餐具橱
    /// </summary>
    public static string visit_closecanjujia = "Sounds/visitsound/visit_closecanjujia";
    /// <summary>
    /// 开餐具橱
    /// </summary>
    public static string visit_opencanjujia = "Sounds/visitsound/visit_opencanjujia";
    #endregion
    #region 擦玻璃
    /// <summary>
    /// 剧情05
    /// </summary>
    public static string taskcabolisound_juqing01 = "Sounds/taskcaboli/BoLi_JuQing01";

    /// <summary>
    /// 剧情05 
    /// </summary>
    public static string taskcabolisound_juqing02 = "Sounds/taskcaboli/BoLi_JuQing02";

    /// <summary>
    /// 玻璃运动的声音 
    /// </summary>
    public static string taskcabolisound_cabolimabu = "Sounds/taskcaboli/CaBoLi";

    /// <summary>
    /// 玻璃运动的声音 
    /// </summary>
    public static string taskcabolisound_cabolishou = "Sounds/taskcaboli/CaBoLiShou";
    /// <summary>
    /// 喷水的声音
    /// </summary>
    public static string taskcabolisound_cabolipenshui = "Sounds/taskcaboli/PenShui";
    #endregion
    #region 扒高
    /// <summary>
    /// The 扒高 paths live under Task/PaGaoTask, not under Sounds/, so CreateAudioClip receives them
    /// as they stand. The field numbers follow the clip file numbers, and the sequence skips some
    /// numbers.
    /// </summary>
    public static string taskpagaosound_juqing03 = "Task/PaGaoTask/PaGaoSounds/PaGao_JuQing03";
    /// <summary>
    /// Same folder and naming pattern as taskpagaosound_juqing03.
    /// </summary>
    public static string taskpagaosound_juqing04 = "Task/PaGaoTask/PaGaoSounds/PaGao_JuQing04";

    /// <summary>
    /// The file number in the path matches the number in the field name.
    /// </summary>
    public static string taskpagaosound_juqing08 = "Task/PaGaoTask/PaGaoSounds/PaGao_JuQing08";

    /// <summary>
    /// The file number in the path matches the number in the field name.
    /// </summary>
    public static string taskpagaosound_juqing09 = "Task/PaGaoTask/PaGaoSounds/PaGao_JuQing09";

    /// <summary>
    /// The file number in the path matches the number in the field name.
    /// </summary>
    public static string taskpagaosound_juqing10 = "Task/PaGaoTask/PaGaoSounds/PaGao_JuQing10";

    #endregion
    #region 擦玻璃
    /// <summary>
    /// 清洁小书架
    /// </summary>
    public static string tasktuodisound_xcqok = "Sounds/tasksaodi/taskcleansound_xcqok";

    #endregion

    #region 擦玻璃
    /// <summary>
    /// 剧情4
    /// </summary>
    public static string tasktuodisound_td = "Sounds/tasktuodi/tasktuodisound_td";
    /// <summary>
    /// 剧情3
    /// </summary>
    public static string tasktuodidub_boy_tuodi = "Sounds/tasktuodi/tasktuodidub_boy_tuodi";

    #endregion

    #region 燃气

    /// <summary>
    /// 燃气灶开关
    /// </summary>
    public static string taskranqisound_ranqikaiguan = "Sounds/taskranqi/RanQingKaiGuan";
    /// <summary>
    /// 与小明对话
    /// </summary>
    public static string taskranqisound_xmtalk = "Sounds/taskranqi/RanQi_JuQing_XiaoMing";
    /// <summary>
    /// 我与乖乖熊对话
    /// </summary>
    public static string taskranqisound_dttalk = "Sounds/taskranqi/RanQi_JuQing_XiaoMing_DT1";
    /// <summary>
    /// 熊孩子同情剧情
    /// </summary>
    public static string taskranqisound_juqing001 = "Sounds/taskranqi/RanQi_JuQing_DaTou01";

    /// <summary>
    /// This points to a separate file with an _1 suffix. It is not the same clip as
    /// taskranqisound_juqing001 above.
    /// </summary>
    public static string taskranqisound_juqing001_1 = "Sounds/taskranqi/RanQi_JuQing_DaTou01_1";

    /// <summary>
    /// 熊孩子使用河东狮吼剧情（你个小屁孩）
    /// </summary>
    public static string taskranqisound_juqing002 = "Sounds/taskranqi/RanQi_JuQing_DaTou02";

    /// <summary>
    /// 熊孩子控制自己幼稚剧情（我是大孩子了，会做的...）
    /// </summary>
    public static string taskranqisound_juqing003 = "Sounds/taskranqi/RanQi_JuQing_DaTou03";

    /// <summary>
    /// 熊孩子试探和提醒玩家剧情（抖着耳朵以为我会一上来就告诉你...）
    /// </summary>
    public static string taskranqisound_duzihaoer = "Sounds/taskranqi/RanQi_JuQing_XiaoMing_DT";


    /// <summary>
    /// 点击插画cg出现评论框
    /// </summary>
    public static string taskranqisound_chahuaUi = "Sounds/taskranqi/ChaHua_UI01";

    /// <summary>
    /// 点击插画时第一帧的音效时不
    /// </summary>
    public static string taskranqisound_chahuashibu = "Sounds/taskranqi/ChaHua_ShiBu";

    /// <summary>
    /// 点击插画爆炸的音效
    /// </summary>
    public static string taskranqisound_chahuapao = "Sounds/taskranqi/ChaHua_Pao";

    /// <summary>
    /// 点击插画打119的声音
    /// </summary>
    public static string taskranqisound_chahua119 = "Sounds/taskranqi/ChaHua_119";
    
    /// <summary>
    /// 点击事出现时的音效
    /// </summary>
    public static string taskranqisound_scene1shibu = "Sounds/taskranqi/ShiBuMieHuo";

    /// <summary>
    /// 打手机的播放音效
    /// </summary>
    public static string taskranqisound_scene2shouji = "Sounds/taskranqi/ShouJiBoHao";

    /// <summary>
    /// 熊孩子和玩家对话的主动提示
    /// </summary>
    public static string taskranqisound_xtezsorry = "Sounds/taskranqi/RanQi_JuQing_DaTou04";

    /// <summary>
    /// 熊孩子和爸爸妈妈2个对话的剧情
    /// </summary>
    public static string taskranqisound_xtbbtalk = "Sounds/taskranqi/RanQi_JuQing_XiaoTouBaBa";

    /// <summary>
    /// 熊孩子和爸爸妈妈2个对话的剧情
    /// </summary>
    public static string taskranqisound_xtbbtalk_02 = "Sounds/taskranqi/RanQi_JuQing_XiaoTouBaBa2";

    /// <summary>
    /// 人物说打119
    /// </summary>
    public static string taskranqisound_zhaohuo = "Sounds/taskranqi/ZhaoHuo";

    /// <summary>
    /// 处理完之后我知道了
    /// </summary>
    public static string taskranqisound_wozhidaole = "Sounds/taskranqi/Wozhidaole";
    #endregion
    #region 开水
    /// <summary>
    /// 剧情01
    /// </summary>
    public static string taskreshuisound_juqing01 = "Sounds/taskkaishui/KaiShui_JuQing01";
    /// <summary>
    /// 剧情02
    /// </summary>
    public static string taskreshuisound_juqing02 = "Sounds/taskkaishui/KaiShui_JuQing02";
    /// <summary>
    /// 剧情03
    /// </summary>
    public static string taskreshuisound_juqing03 = "Sounds/taskkaishui/KaiShui_JuQing03";
    /// <summary>
    /// 剧情04
    /// </summary>
    public static string taskreshuisound_juqing04 = "Sounds/taskkaishui/KaiShui_JuQing04";
    /// <summary>
    /// 剧情05
    /// </summary>
    public static string taskreshuisound_juqing05 = "Sounds/taskkaishui/KaiShui_JuQing05";
    /// <summary>
    /// 剧情06
    /// </summary>
    public static string taskreshuisound_juqing06 = "Sounds/taskkaishui/KaiShui_JuQing06";
    /// <summary>
    /// 剧情07
    /// </summary>
    public static string taskreshuisound_juqing07 = "Sounds/taskkaishui/KaiShui_JuQing07";
    /// <summary>
    /// 剧情08
    /// </summary>
    public static string taskreshuisound_juqing08 = "Sounds/taskkaishui/KaiShui_JuQing08";
    /// <summary>
    /// 剧情09
    /// </summary>
    public static string taskreshuisound_juqing09 = "Sounds/taskkaishui/KaiShui_JuQing09";
    /// <summary>
    /// 剧情10
    /// </summary>
    public static string taskreshuisound_juqing10 = "Sounds/taskkaishui/KaiShui_JuQing10";
    /// <summary>
    /// 烧水壶
    /// </summary>
    public static string taskreshuisound_shaoshuihu = "Sounds/taskkaishui/KaiShui_UI01";
    /// <summary>
    /// 电水壶
    /// </summary>
    public static string taskreshuisound_dianshuihu = "Sounds/taskkaishui/KaiShui_UI02";
    /// <summary>
     /// 牙膏
     /// </summary>
    public static string taskreshuisound_yagao = "Sounds/taskkaishui/KaiShui_UI03";
    /// <summary>
     /// 肥皂
     /// </summary>
    public static string taskreshuisound_feizao = "Sounds/taskkaishui/KaiShui_UI04";
    /// <summary>
     /// 柠檬
     /// </summary>
    public static string taskreshuisound_fengyoujing = "Sounds/taskkaishui/KaiShui_UI05";
    /// <summary>
     /// 盐水
     /// </summary>
    public static string taskreshuisound_yanshui = "Sounds/taskkaishui/KaiShui_UI06";

    /// <summary>
     /// 橄榄油
     /// </summary>
    public static string taskreshuisound_jiangyou = "Sounds/taskkaishui/KaiShui_UI07";
    /// <summary>
     /// 条带倒水
     /// </summary>
    public static string taskreshuisound_beizidaoshui = "Sounds/taskkaishui/BeiZiDaoShui";
    /// <summary>
    /// 开烧水
    /// </summary>
    public static string taskreshuisound_shaoshui = "Sounds/taskkaishui/ShaoShui";
    /// <summary>
    /// 烧水声
    /// </summary>
    public static string taskreshuisound_shaoshuikaile = "Sounds/taskkaishui/ShaoShuiKaiLe";
    /// <summary>
    ///水壶接水声
    /// </summary>
    public static string taskreshuisound_shuihujieshui = "Sounds/taskkaishui/ShuiHuJieShui";
    /// <summary>
    /// 开关
    /// </summary>
    public static string taskreshuisound_kaiguan = "Sounds/taskkaishui/kaiguan";
    #endregion
    #region 电风扇
    /// <summary>
    /// 剧情01
    /// </summary>
    public static string taskdianfengshan_juqing01 = "Sounds/taskdianfengshan/DianFengShan_JuQing01";
    /// <summary>
    /// 剧情02
    /// </summary>
    public static string taskdianfengshan_juqing02 = "Sounds/taskdianfengshan/DianFengShan_JuQing02";
    /// <summary>
    /// 剧情03
    /// </summary>
    public static string taskdianfengshan_juqing03 = "Sounds/taskdianfengshan/DianFengShan_JuQing03";
    /// <summary>
    /// 剧情04
    /// </summary>
    public static string taskdianfengshan_juqing04 = "Sounds/taskdianfengshan/DianFengShan_JuQing04";
    /// <summary>
    /// 剧情05
    /// </summary>
    public static string taskdianfengshan_juqing05 = "Sounds/taskdianfengshan/DianFengShan_JuQing05";
    /// <summary>
    /// 剧情06
    /// </summary>
    public static string taskdianfengshan_juqing06 = "Sounds/taskdianfengshan/DianFengShan_JuQing06";
    /// <summary>
    /// 剧情07
    /// </summary>
    public static string taskdianfengshan_juqing07 = "Sounds/taskdianfengshan/DianFengShan_JuQing07";
    /// <summary>
    /// 剧情08
    /// </summary>
    public static string taskdianfengshan_juqing08 = "Sounds/taskdianfengshan/DianFengShan_JuQing08";
    /// <summary>
    /// 电风扇正常转动声音1
    /// </summary>
    public static string taskdianfengshan_dianfengshanStart = "Sounds/taskdianfengshan/DianFengShanZhuanDong1";
    /// <summary>
    /// 电风扇正常转动声音2
    /// </summary>
    public static string taskdianfengshan_dianfengshanStay = "Sounds/taskdianfengshan/DianFengShanZhuanDong2";
    /// <summary>
    /// 木棍落地
    /// </summary>
    public static string taskdianfengshan_mugunluodi = "Sounds/taskdianfengshan/MuGunLuoDi";
    /// <summary>
    /// 木棍折断
    /// </summary>
    public static string taskdianfengshan_mugunzheduan = "Sounds/taskdianfengshan/MuGunZheDuan";
    #endregion

    #region 刷马桶
    /// <summary>
    /// 剧情
    /// </summary>
    public static string taskshuamatong_juqing01 = "Task/CleanFaucet/Sounds/MaTong_JuQing01";
    /// <summary>
    /// ui
    /// </summary>
    public static string taskshuamatong_shuamatong = "Task/CleanFaucet/Sounds/ShuaMaTong";

    /// <summary>
    /// ui
    /// </summary>
    public static string taskshuamatong_shuamatong_chongshui = "Task/CleanFaucet/Sounds/ShuaMaTong_ChongShui";
    /// <summary>
    /// ui
    /// </summary>
    public static string taskshuamatong_shuamatong_penshui = "Task/CleanFaucet/Sounds/ShuaMaTong_PenShui";
    /// <summary>
    /// 洗具1
    /// </summary>
    public static string taskshuamatong_xijun1 = "Task/CleanFaucet/Sounds/XiJun01";
    /// <summary>
    /// 洗具2
    /// </summary>
    public static string taskshuamatong_xijun2 = "Task/CleanFaucet/Sounds/XiJun02";
    /// <summary>
    /// 洗具3
    /// </summary>
    public static string taskshuamatong_xijun3 = "Task/CleanFaucet/Sounds/XiJun03";

    #endregion

    #region 刷洗脸盆
    /// <summary>
    /// 剧情
    /// </summary>
    public static string taskxishouchi_juqing01 = "Task/ClearWaterBasin/Sounds/XiShouChi_JuQing01";

    /// <summary>
    /// 擦洗脸盆
    /// </summary>
    public static string taskxishouchi_caxishouchi = "Task/ClearWaterBasin/Sounds/CaXiShouChi";

    /// <summary>
    /// 喷水
    /// </summary>
    public static string taskxishouchi_penshui = "Task/ClearWaterBasin/Sounds/PenShui";

    /// <summary>
    /// 水龙头
    /// </summary>
    public static string taskxishouchi_shuilongtou = "Task/ClearWaterBasin/Sounds/visit_shuilongtouliushui";
    #endregion
    #region 微波炉
    /// <summary>
    /// 剧情
    /// </summary>
    public static string taskweibolu_juqing03 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing03";

    /// <summary>
    /// 剧情v04
    /// </summary>
    public static string taskweibolu_juqing04 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing04";

    /// <summary>
    /// 剧情05
    /// </summary>
    public static string taskweibolu_juqing05 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing05";

    /// <summary>
    /// 剧情06
    /// </summary>
    public static string taskweibolu_juqing06 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing06";

    /// <summary>
    /// 剧情07
    /// </summary>
    public static string taskweibolu_juqing07 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing07";

    /// <summary>
    /// 剧情08
    /// </summary>
    public static string taskweibolu_juqing08 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing08";

    /// <summary>
    /// 剧情09
    /// </summary>
    public static string taskweibolu_juqing09 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing09";

    /// <summary>
    /// 剧情10
    /// </summary>
    public static string taskweibolu_juqing10 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing10";

    /// <summary>
    /// 剧情11
    /// </summary>
    public static string taskweibolu_juqing11 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing11";

    /// <summary>
    /// 剧情12
    /// </summary>
    public static string taskweibolu_juqing12 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing12";

    /// <summary>
    /// 剧情13
    /// </summary>
    public static string taskweibolu_juqing13 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing13";

    /// <summary>
    /// 剧情14
    /// </summary>
    public static string taskweibolu_juqing14 = "Task/Microwave/MicrowaveSounds/BaoZhaWBL_JuQing14";

    /// <summary>
    /// 车飞过
    /// </summary>
    public static string taskweibolu_che = "Task/Microwave/MicrowaveSounds/WBLche";
    /// <summary>
    /// 爆炸的音效
    /// </summary>
    public static string taskweibolu_baozha = "Task/Microwave/MicrowaveSounds/WBLbaozha";

    /// <summary>
    /// 点电视
    /// </summary>
    public static string taskweibolu_dianshiwu = "Task/Microwave/MicrowaveSounds/WBLDianShiWu";
    /// <summary>
    /// 放电视
    /// </summary>
    public static string taskweibolu_fangshiwu = "Task/Microwave/MicrowaveSounds/WBLFangShiWu";
    /// <summary>
    /// 开门
    /// </summary>
    public static string taskweibolu_kaimen = "Task/Microwave/MicrowaveSounds/WBLkaimen";
    /// <summary>
    /// 加热结束声音
    /// </summary>
    public static string taskweibolu_stop = "Task/Microwave/MicrowaveSounds/WBLstop";
    /// <summary>
    /// 工作声音
    /// </summary>
    public static string taskweibolu_work = "Task/Microwave/MicrowaveSounds/WBLwork";
    /// <summary>
    /// 门打开
    /// </summary>
    public static string taskweibolu_opendoor = "Task/Microwave/MicrowaveSounds/WBLkaimen";
    /// <summary>
    /// 门关上
    /// </summary>
    public static string taskweibolu_closedoor = "Task/Microwave/MicrowaveSounds/WBLGuanmen";
    /// <summary>
    /// 按钮
    /// </summary>
    public static string taskweibolu_button = "Task/Microwave/MicrowaveSounds/WBLAnniu";

    #endregion

    #region 整理鞋子
    /// <summary>
    /// UI01
    /// </summary>
    public static string taskxiezi_ui01 = "Task/FinishingShoes/FinishingShoesSounds/XieZiZhengLi_UI01";

    /// <summary>
    /// UI02
    /// </summary>
    public static string taskxiezi_ui02 = "Task/FinishingShoes/FinishingShoesSounds/XieZiZhengLi_UI02";

    /// <summary>
    /// UI03
    /// </summary>
    public static string taskxiezi_ui03 = "Task/FinishingShoes/FinishingShoesSounds/XieZiZhengLi_UI03";

    /// <summary>
    /// UI04
    /// </summary>
    public static string taskxiezi_ui04 = "Task/FinishingShoes/FinishingShoesSounds/XieZiZhengLi_UI04";

    /// <summary>
    /// 点击键
    /// </summary>
    public static string taskxiezi_dianji = "Task/FinishingShoes/FinishingShoesSounds/DianJi";
    /// <summary>
    /// 放鞋子
    /// </summary>
    public static string taskxiezi_fangxiezi = "Task/FinishingShoes/FinishingShoesSounds/FangXieZi";


    #endregion

    #region 乖届肆和配置项
    /// <summary>
    /// 果果2
    /// </summary>
    public static string dtez02 = "Sounds/charpeiyin/dtez02";
    /// <summary>
    /// 果果3
    /// </summary>
    public static string dtez03 = "Sounds/charpeiyin/dtez03";
    /// <summary>
    /// 果果4
    /// </summary>
    public static string dtez04 = "Sounds/charpeiyin/dtez04";
    /// <summary>
    /// 果果5
    /// </summary>
    public static string dtez05 = "Sounds/charpeiyin/dtez05";
    /// <summary>
    /// 果果6
    /// </summary>
    public static string dtez06 = "Sounds/charpeiyin/dtez06";
    /// <summary>
    /// 果果7
    /// </summary>
    public static string dtez07 = "Sounds/charpeiyin/dtez07";
    /// <summary>
    /// 果果8
    /// </summary>
    public static string dtez08 = "Sounds/charpeiyin/dtez08";
    /// <summary>
    /// 果果9
    /// </summary>
    public static string dtez09 = "Sounds/charpeiyin/dtez09";
    /// <summary>
    /// 果果10
    /// </summary>
    public static string dtez10 = "Sounds/charpeiyin/dtez10";
    /// <summary>
    /// 果果11
    /// </summary>
    public static string dtez11 = "Sounds/charpeiyin/dtez11";
    /// <summary>
    /// 果果12
    /// </summary>
    public static string dtez12 = "Sounds/charpeiyin/dtez12";
    /// <summary>
    /// 果果13
    /// </summary>
    public static string dtez13 = "Sounds/charpeiyin/dtez13";
    /// <summary>
    /// 果果14
    /// </summary>
    public static string dtez14 = "Sounds/charpeiyin/dtez14";
    /// <summary>
    /// 果果15
    /// </summary>
    public static string dtez15 = "Sounds/charpeiyin/dtez15";
    /// <summary>
    /// 果果16
    /// </summary>
    public static string dtez16 = "Sounds/charpeiyin/dtez16";
    /// <summary>
    /// 果果17
    /// </summary>
    public static string dtez17 = "Sounds/charpeiyin/dtez17";
    /// <summary>
    /// 果果18
    /// </summary>
    public static string dtez18 = "Sounds/charpeiyin/dtez18";
    /// <summary>
    /// 果果19
    /// </summary>
    public static string dtez19 = "Sounds/charpeiyin/dtez19";
    /// <summary>
    /// 果果20
    /// </summary>
    public static string dtez20 = "Sounds/charpeiyin/dtez20";
    /// <summary>
    /// 果果21
    /// </summary>
    public static string dtez21 = "Sounds/charpeiyin/dtez21";
    /// <summary>
    /// 果果22
    /// </summary>
    public static string dtez22 = "Sounds/charpeiyin/dtez22";
    /// <summary>
    /// 果果23
    /// </summary>
    public static string dtez23 = "Sounds/charpeiyin/dtez23";
    /// <summary>
    /// 果果24
    /// </summary>
    public static string dtez24 = "Sounds/charpeiyin/dtez24";
    /// <summary>
    /// 果果25
    /// </summary>
    public static string dtez25 = "Sounds/charpeiyin/dtez25";
    /// <summary>
    /// 果果26
    /// </summary>
    public static string dtez26 = "Sounds/charpeiyin/dtez26";
    /// <summary>
    /// 果果27
    /// </summary>
    public static string dtez27 = "Sounds/charpeiyin/dtez27";
    /// <summary>
    /// 果果28
    /// </summary>
    public static string dtez28 = "Sounds/charpeiyin/dtez28";
    /// <summary>
    /// 果果29
    /// </summary>
    public static string dtez29 = "Sounds/charpeiyin/dtez29";
    /// <summary>
    /// 果果30
    /// </summary>
    public static string dtez30 = "Sounds/charpeiyin/dtez30";
    /// <summary>
    /// 我弄脏了
    /// </summary>
    public static string wqmm01 = "Sounds/charpeiyin/wqmm01";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm02 = "Sounds/charpeiyin/wqmm02";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm03 = "Sounds/charpeiyin/wqmm03";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm04 = "Sounds/charpeiyin/wqmm04";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm05 = "Sounds/charpeiyin/wqmm05";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm06 = "Sounds/charpeiyin/wqmm06";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm07 = "Sounds/charpeiyin/wqmm07";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm08 = "Sounds/charpeiyin/wqmm08";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm09 = "Sounds/charpeiyin/wqmm09";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm10 = "Sounds/charpeiyin/wqmm10";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm11 = "Sounds/charpeiyin/wqmm11";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm12 = "Sounds/charpeiyin/wqmm12";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm13 = "Sounds/charpeiyin/wqmm13";
    /// <summary>
    /// 我摸摸
    /// </summary>
    public static string wqmm14 = "Sounds/charpeiyin/wqmm14";


    /// <summary>
    /// 熊孩子01
    /// </summary>
    public static string xtbb01 = "Sounds/charpeiyin/xtbb01";

    /// <summary>
    /// 熊孩子02
    /// </summary>
    public static string xtbb02 = "Sounds/charpeiyin/xtbb02";

    /// <summary>
    /// 熊孩子03
    /// </summary>
    public static string xtbb03 = "Sounds/charpeiyin/xtbb03";

    /// <summary>
    /// 熊孩子04
    /// </summary>
    public static string xtbb04 = "Sounds/charpeiyin/xtbb04";

    /// <summary>
    /// 熊孩子05
    /// </summary>
    public static string xtbb05 = "Sounds/charpeiyin/xtbb05";

    /// <summary>
    /// 熊孩子06
    /// </summary>
    public static string xtbb06 = "Sounds/charpeiyin/xtbb06";

    /// <summary>
    /// 熊孩子07
    /// </summary>
    public static string xtbb07 = "Sounds/charpeiyin/xtbb07";

    /// <summary>
    /// 熊孩子08
    /// </summary>
    public static string xtbb08 = "Sounds/charpeiyin/xtbb08";

    /// <summary>
    /// 熊孩子09
    /// </summary>
    public static string xtbb09 = "Sounds/charpeiyin/xtbb09";

    /// <summary>
    /// 小明01
    /// </summary>
    public static string xm01 = "Sounds/charpeiyin/xm01";

    /// <summary>
    /// 小明02
    /// </summary>
    public static string xm02 = "Sounds/charpeiyin/xm02";

    /// <summary>
    /// 小明03
    /// </summary>
    public static string xm03 = "Sounds/charpeiyin/xm03";

    /// <summary>
    /// 小明04
    /// </summary>
    public static string xm04 = "Sounds/charpeiyin/xm04";

    /// <summary>
    /// 小明05
    /// </summary>
    public static string xm05 = "Sounds/charpeiyin/xm05";

    /// <summary>
    /// 小明6
    /// </summary>
    public static string xm06 = "Sounds/charpeiyin/xm06";


    /// <summary>
    /// 毛毛虫01
    /// </summary>
    public static string mht01 = "Sounds/charpeiyin/mht01";

    /// <summary>
    /// 毛毛虫02
    /// </summary>
    public static string mht02 = "Sounds/charpeiyin/mht02";
    /// <summary>
    /// 狗对话1
    /// </summary>
    public static string pet_dogwangwang = "Sounds/pet/pet_dogwangwang";
    /// <summary>
    /// 狗对话2
    /// </summary>
    public static string pet_doghaha = "Sounds/pet/pet_doghaha";
    /// <summary>
    /// 狗对话3
    /// </summary>
    public static string pet_dogbaoyuan = "Sounds/pet/pet_dogbaoyuan";
    #endregion

    #region 玩具
    /// <summary>
    /// 妹玩具声音
    /// </summary>
    public static string tasktoysound_qc003 = "Sounds/taskwanju/tasktoysound_qc003";
    /// <summary>
    /// 男孩玩具声音
    /// </summary>
    public static string tasktoysound_qc004 = "Sounds/taskwanju/tasktoysound_qc004";
    /// <summary>
    /// 魔方声音
    /// </summary>
    public static string tasktoysound_qc002 = "Sounds/taskwanju/tasktoysound_qc002";

    #endregion

    #region 扫地机
    /// <summary>
    /// 点火声音
    /// </summary>
    public static string taskcleansound_jqr1 = "Sounds/tasksaodi/taskcleansound_jqr1";
    /// <summary>
    ///开机键
    /// </summary>
    public static string taskcleansound_jqr_kaiji = "Sounds/tasksaodi/taskcleansound_jqrkg";

    /// <summary>
    /// 剧情
    /// </summary>
    public static string taskcleandub_jqr001 = "Sounds/tasksaodi/taskcleandub_jqr001";

    /// <summary>
    /// 剧情
    /// </summary>
    public static string taskcleandub_jqr002 = "Sounds/tasksaodi/taskcleandub_jqr002";

    /// <summary>
    /// wrongyin
    /// </summary>
    public static string taskcleansound_wrong = "Sounds/tasksaodi/taskcleansound_wrong";

    /// <summary>
    /// ok
    /// </summary>
    public static string taskcleansound_xcqok = "Sounds/tasksaodi/taskcleansound_xcqok";

    /// <summary>
    /// boy
    /// </summary>
    public static string taskcleandub_boy_saodi = "Sounds/tasksaodi/taskcleandub_boy_saodi";

    #endregion

    #region 垃圾
    /// <summary>
    /// ui音效
    /// </summary>
    public static string tasklaji_buttonclick = "Sounds/tasklaji/General_ButtonClick";

    /// <summary>
    ///  ui音效
    /// </summary>
    public static string tasktrashound_Openljtg = "Sounds/tasklaji/tasktrashound_Openljtg";

    /// <summary>
    ///  关垃圾桶音效
    /// </summary>
    public static string tasktrashound_Closeljtg = "Sounds/tasklaji/tasktrashound_Closeljtg";

    /// <summary>
    ///  音效
    /// </summary>
    public static string tasktrashsound_ok = "Sounds/tasklaji/tasktrashsound_ok";

    /// <summary>
    ///  boy
    /// </summary>
    public static string tasktrashdub_boy_laji = "Sounds/tasklaji/tasktrashdub_boy_laji";
    /// <summary>
    ///  粗鱼音
    /// </summary>
    public static string Item_CuYuLaji = "Sounds/tasklaji/Item_CuYuLaji";
    /// <summary>
    ///  可回收垃圾
    /// </summary>
    public static string Item_KeHuiShouLaJi = "Sounds/tasklaji/Item_KeHuiShouLaJi";

    #endregion

    #region
    /// <summary>
    /// These toy paths share the Sounds/taskwanju folder with the 玩具 region above; only the file
    /// names differ.
    /// </summary>
    public static string tasktoysound_up = "Sounds/taskwanju/tasktoysound_up";
    /// <summary>
    /// Pairs with tasktoysound_up in the same folder.
    /// </summary>
    public static string tasktoysound_down = "Sounds/taskwanju/tasktoysound_down";
    /// <summary>
    /// The "dub" entries in this block follow the same tasktoydub_ naming within Sounds/taskwanju.
    /// </summary>
    public static string tasktoydub_boy001 = "Sounds/taskwanju/tasktoydub_boy001";
    /// <summary>
    /// Same folder as tasktoydub_boy001; the only difference is the number.
    /// </summary>
    public static string tasktoydub_boy002 = "Sounds/taskwanju/tasktoydub_boy002";
    /// <summary>
    /// Same folder and naming pattern as the boy entries above.
    /// </summary>
    public static string tasktoydub_alice001 = "Sounds/taskwanju/tasktoydub_alice001";
    /// <summary>
    /// Same folder as tasktoydub_alice001; the only difference is the number.
    /// </summary>
    public static string tasktoydub_alice002 = "Sounds/taskwanju/tasktoydub_alice002";
    /// <summary>
    /// Same folder as the other taskwanju dub clips.
    /// </summary>
    public static string tasktoydub_boy_wanju = "Sounds/taskwanju/tasktoydub_boy_wanju";

    /// <summary>
    /// The clothing entries below use the Sounds/taskyifu folder.
    /// </summary>
    public static string taskclodub_boy_wazi = "Sounds/taskyifu/taskclodub_boy_wazi";
    /// <summary>
    /// Unlike its neighbours, this field name matches the clip file name exactly.
    /// </summary>
    public static string ZhengLiWaZi_JuQing02 = "Sounds/taskyifu/ZhengLiWaZi_JuQing02";
    /// <summary>
    /// The file name in the path is all lowercase ("diewazi"), while the field name is mixed case.
    /// Keep the path's case if the asset lookup is case-sensitive.
    /// </summary>
    public static string DieWaZi = "Sounds/taskyifu/diewazi";
    /// <summary>
    /// Same folder and naming pattern as taskclodub_boy_wazi.
    /// </summary>
    public static string taskclodub_boy_yifu = "Sounds/taskyifu/taskclodub_boy_yifu";

    /// <summary>
    /// The taskcamera_ prefix notwithstanding, this clip is stored under Sounds/sharesound.
    /// </summary>
    public static string taskcamera_kuaimen2 = "Sounds/sharesound/kuaimen2";
    /// <summary>
    /// Same folder as kuaimen2.
    /// </summary>
    public static string taskcamera_kuaimen3 = "Sounds/sharesound/kuaimen3";

    /// <summary>
    /// The colour clips come in 01/02 pairs per colour, all under Sounds/taskwanju.
    /// </summary>
    public static string tasktoysound_hongse01 = "Sounds/taskwanju/tasktoysound_hongse01";

    /// <summary>
    /// Second clip of the hongse pair.
    /// </summary>
    public static string tasktoysound_hongse02 = "Sounds/taskwanju/tasktoysound_hongse02";

    /// <summary>
    /// First clip of the huangse pair.
    /// </summary>
    public static string tasktoysound_huangse01 = "Sounds/taskwanju/tasktoysound_huangse01";

    /// <summary>
    /// Second clip of the huangse pair.
    /// </summary>
    public static string tasktoysound_huangse02 = "Sounds/taskwanju/tasktoysound_huangse02";

    /// <summary>
    /// First clip of the lanse pair.
    /// </summary>
    public static string tasktoysound_lanse01 = "Sounds/taskwanju/tasktoysound_lanse01";

    /// <summary>
    /// Second clip of the lanse pair.
    /// </summary>
    public static string tasktoysound_lanse02 = "Sounds/taskwanju/tasktoysound_lanse02";

    /// <summary>
    /// First clip of the lvse pair.
    /// </summary>
    public static string tasktoysound_lvse01 = "Sounds/taskwanju/tasktoysound_lvse01";

    /// <summary>
    /// Second clip of the lvse pair, which ends the colour set.
    /// </summary>
    public static string tasktoysound_lvse02 = "Sounds/taskwanju/tasktoysound_lvse02";
    #endregion

    #region 水果排

    /// <summary>
    /// 香蕉出现前
    /// </summary>
    public static string ShuiGuoPai_Tip01 = "Sounds/friuts/tip/ShuiGuoPai_Tip01";

    /// <summary>
    /// 番茄出现前
    /// </summary>
    public static string ShuiGuoPai_Tip02 = "Sounds/friuts/tip/ShuiGuoPai_Tip02";

    /// <summary>
    /// 苹果出现前
    /// </summary>
    public static string ShuiGuoPai_Tip03 = "Sounds/friuts/tip/ShuiGuoPai_Tip03";
    /// <summary>
    /// 奶瓶出现前
    /// </summary>
    public static string ShuiGuoPai_Tip04 = "Sounds/friuts/tip/ShuiGuoPai_Tip04";
    /// <summary>
    /// 人形桶出现前
    /// </summary>
    public static string ShuiGuoPai_Tip05 = "Sounds/friuts/tip/ShuiGuoPai_Tip05";
    #endregion
}
