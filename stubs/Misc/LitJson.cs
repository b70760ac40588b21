// Stand-in for the LitJson types that the game's LitJson files name but don't hold.
namespace LitJson
{
	public class JsonWriter { }
	public interface IJsonWrapper { }
}
