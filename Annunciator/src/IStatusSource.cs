/// <summary>
/// Defines contracts for objects that refresh, and for status sources that report readiness, return
/// a value and reset.
/// </summary>
internal interface IRefreshable {
    void Refresh();
}


internal interface IStatusSource {
    bool IsReady();
    
    object GetValue();
    
    void Reset();
}
