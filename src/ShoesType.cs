/// <summary>The owner of a pair of shoes; its name is the name of the shoe rack collider that takes them (FinishingShoesDraw).</summary>
public enum ShoesType
{
    man,
    women,
    child
}
