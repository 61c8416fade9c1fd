namespace checkCIF_DFT
{
    /// <summary>
    /// Pairs a row-to-column assignment with whether another assignment of equal total cost was
    /// detected.
    /// </summary>
    internal class AssignmentResult
    {
        /// <summary>
        /// Represents an assignment result, where each element at index `n` corresponds to 
        /// the `m` value of the corresponding element in A.
        /// </summary>
        public int[] Assignment { get; }

        public AssignmentUniqueness Uniqueness { get; }

        public AssignmentResult(int[] assignment, AssignmentUniqueness uniqueness)
        {
            Assignment = assignment;
            Uniqueness = uniqueness;
        }
    }
}
