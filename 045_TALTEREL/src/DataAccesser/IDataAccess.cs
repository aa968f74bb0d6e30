/*
 * Reads or writes one T; each call returns a success flag.
 */
namespace TALTEREL.DataAccesser {

    public interface IDataAccess<T> {

        bool GetData(out T data);

        bool SetData(T data);
    }
}
