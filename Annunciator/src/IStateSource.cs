/// <summary>
/// Contract for a source reporting availability, returning an untyped value, and resetting.
/// </summary>
internal interface IStateSource
{
    bool IsAvailable();

    object GetValue();

    void Reset();
}
