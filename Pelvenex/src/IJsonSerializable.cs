namespace Pelvenex
{
    /// <summary>
    /// An object that writes itself into a Json node and reads itself back from one.
    /// </summary>
    public interface IJsonSerializable
    {
        void Write(Json node);
        void Read(Json node);
    }
}
