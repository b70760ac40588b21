/// <summary>
/// Holds links to neighbouring UI objects in four directions, plus a switch identifier.
/// </summary>
public class UIObjectData 
{
    public UIObject nextUp;
    public UIObject nextDown;
    public UIObject nextLeft;
    public UIObject nextRight;
    public int switchID;
}
