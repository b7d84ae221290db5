using UnityEngine;

namespace CHUTI
{
    /// <summary>
    /// Cup is fixed at 0 and the rest follow in order; the numbers change if entries are reordered.
    /// </summary>
    public enum CutleryType
    {
        Cup = 0,    // 杯子
        Spoon,      // 勺子
        Plate,      // 盘子
        Fork,       // 叉子
        Chopsticks, // 筷子
        Bowl,       // 碗
        Rag,        // 抹布
        // the task logic names them in pinyin
        ShaoZi = Spoon, PanZi = Plate, KuaiZi = Chopsticks, Wan = Bowl
    }

    public class CutleryInterface : EventInterface
    {
        public CutleryType cutleryType; // 小餐具类型
        [HideInInspector]
        public int idx;
        [HideInInspector]
        public Transform stainsTran;  // 污渍
        [HideInInspector]
        public Transform foamsTran;  // 泡沫

        void Start()
        {
            // Stains and Foams are looked up by child name; a missing child leaves them null.
            stainsTran = this.transform.Find("Stains");
            foamsTran = this.transform.Find("Foams");
            Transform areaTran = this.transform.Find("Foams/AreaPlane");
        }
    }
}
