namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Base abstract class for Property data types
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class BimPropertyGeneric<T> : BimProperty
    {
        /// <summary>
        /// Gets the typed value
        /// </summary>
        public T Value
        {
            get
            {
                return GetValue<T>();
            }

            set
            {
                SetValue<T>(value);
            }
        }
    }
}
