/// <summary>
/// An object that can go back to its object pool: ResetObject clears it for reuse (field objects do so at level end).
/// </summary>
public interface IObjectPoolingAble
{
    void ResetObject();
}
