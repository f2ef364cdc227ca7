namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Utility class for common types in the API.
    /// </summary>
    public class CommonTypesUtil
    {
        /// <summary>
        /// Returns true if the provided status is successful.
        /// </summary>
        /// <returns><c>true</c>, if is success was statused, <c>false</c> otherwise.</returns>
        /// <param name="status">The status to test.</param>
        static public bool StatusIsSuccess(ResponseStatus status)
        {
            // Positive codes mean success; zero and negative codes count as failure.
            return (int)status > 0;
        }
    }
}
