/// <summary>
/// Gathers the string keys that identify message types sent through MessageDispatcher; a sender and
/// its listeners connect by using the same field. Only the string value reaches the dispatcher, so
/// each value must differ from every other; here they all do.
/// </summary>
public class Events
{
    /// <summary>
    /// Fields are static readonly rather than const, so their values are read at run time instead
    /// of being copied into callers when compiled.
    /// </summary>
    public static readonly string UI_LOCK_SUCCESS = "UI_LOCK_SUCCESS";
    public static readonly string REST_TIME_OVER = "REST_TIME_OVER";
    public static readonly string CHECK_SLEEP_TIME = "CHECK_SLEEP_TIME";
    

    /// <summary>
    /// In this group the values differ from the field names; listeners match on the value.
    /// </summary>
    public static readonly string CLASSIFICATION_TRASH_BEGIN_DRAG = "class_trash_begin_drag";
    public static readonly string CLASSIFICATION_TRASH_DRAG = "class_trash_drag";
    public static readonly string CLASSIFICATION_TRASH_END_DRAG = "class_trash_end_drag";

    public static readonly string CLASSIFICATION_COLLECTED = "class_collected";

	public static readonly string CLASSIFICATION_YUGUTOU_DRAGING = "class_yugutou_draging";
	public static readonly string CLASSIFICATION_YUGUTOU_DRAGING_OVER= "class_yugutou_draging_over";

    public static readonly string CLICK_ANIMAL_STAY_ANIMATION = "click_animal_stay_animation";

    public static readonly string CLICK_FINISH_UI_BACK = "CLICK_FINISH_UI_BACK";

    public static readonly string JOY_CLASSIFY_DRAGING = "JOY_CLASSIFY_DRAGING";

    public static readonly string JOY_CLASSIFY_DRAGING_START = "JOY_CLASSIFY_DRAGING_START";

    public static readonly string JOY_CLASSIFY_DRAGING_END = "JOY_CLASSIFY_DRAGING_END";

    public static readonly string ANIMAL_BACK_TO_ORIGINAL_POS = "ANIMAL_BACK_TO_ORIGINAL_POS";
    public static readonly string ANIMAL_STOP_RUN = "ANIMAL_STOP_RUN";
    public static readonly string ANIMAL_CLAIM = "ANIMAL_CLAIM";

    //大扫除 '-'
    public static readonly string DASAO_CUTSCENE_XIAOGOUSHUAIDAO = "DASAO_CUTSCENE_XIAOGOUSHUAIDAO";
    public static readonly string DASAO_CUTSCENE_DATOUSHUOHUA = "DASAO_CUTSCENE_DATOUSHUOHUA";
    public static readonly string ASSEMBLY_XICHENQI_PART_OK = "ASSEMBLY_XICHENQI_PART_OK";
    public static readonly string CLEAR_TRASH_PUT_TO_ASBIN_FININSH = "CLEAR_TRASH_PUT_TO_ASBIN_FININSH";
    /// <summary>
    /// CleanTool sends this with the collected trash's Transform as data.
    /// </summary>
    public static readonly string TRASH_HAS_BEEN_COLLECTED = "TRASH_HAS_BEEN_COLLECTED";
    /// <summary>
    /// DogDragable enables dragging and schedules its first run when this arrives.
    /// </summary>
    public static readonly string CLEAN_ROBOT_TASK_CAN_DRAG = "CLEAN_ROBOT_TASK_CAN_DRAG";

    //start饮食搭配 '-'
    public static readonly string FRIUT_MOVE_TO_PLATE = "FRIUT_MOVE_TO_PLATE";
    public static readonly string ONE_GROUP_TASK_FINISHED = "ONE_GROUP_TASK_FINISHED";
    //end饮食搭配 '-'

    //菜单
    public static readonly string STARS_CHANGED = "STARS_CHANGED";
    public static readonly string UI_REST = "UI_REST";
    public static readonly string UI_SLEEP = "UI_SLEEP";
    public static readonly string UI_ROLECENTER = "UI_ROLECENTER";
}
