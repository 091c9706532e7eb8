namespace Wellemex.Wrappers.Grids.Conditionals
{
    /// <summary>
    ///     Grid checks specialization for equality conditions of z scalar field between a value and the value in a set
    ///     coordinates.
    /// </summary>
    public enum CHECK_VALUE_EQ
    {
        /// <summary>
        /// Values are implicit from zero in this order; reordering renumbers every member.
        /// </summary>
        LessThan,
        LessThanOrEqual,
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual
    }
}
