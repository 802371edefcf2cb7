namespace ActiveGrid
{
    /// <summary>
    /// Unsorted is zero, so a default or uninitialized value means no sort order.
    /// </summary>
    public enum SortOrderEnum
    {
        Unsorted = 0,
        Ascending = 1,
        Descending = 2
    }
}
