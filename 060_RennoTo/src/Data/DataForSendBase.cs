/*
 * Gives sent-data classes a self-typed base whose equality comes from each subclass's EqualsCore;
 * Equals, == and != all route through it.
 */
namespace RennoTo.Data
{
    [global::System.Serializable]
    public abstract class DataForSendBase<T>
        where T : DataForSendBase<T>
    {
        public abstract bool EqualsCore(T other);

        public override bool Equals(object obj)
        {
            T val = obj as T;
            // The cast makes this use the overloaded != operator, which is false when val is null,
            // including when obj is not a T.
            if (((DataForSendBase<T>)(object)val) != null)
            {
                return EqualsCore(val);
            }
            return false;
        }

        public static bool operator ==(DataForSendBase<T> data1, DataForSendBase<T> data2)
        {
            // object.Equals treats two nulls as equal and one null as unequal before it calls the
            // Equals override.
            return object.Equals(data1, data2);
        }

        public static bool operator !=(DataForSendBase<T> data1, DataForSendBase<T> data2)
        {
            return !object.Equals(data1, data2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
