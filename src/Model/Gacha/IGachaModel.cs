/*
 * Declares a model exposing an int id, and a repository returning models of any requested type.
 */
namespace Alice.Model.Gacha
{
    public interface IGachaModel
    {
        int GetId();
    }


    public interface IGachaRepository
    {
        System.Collections.Generic.IEnumerable<T> GetGachaModelList<T>();
    }
}
