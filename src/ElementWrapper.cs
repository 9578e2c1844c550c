namespace videoteka
{
    /// <summary>
    /// Holds, as ID, what its constructor was given.
    /// </summary>
    public class ElementWrapper<T>
    {
        public T ID { get; private set; }

        public ElementWrapper(T id)
        {
            ID = id;
        }
    }
}
