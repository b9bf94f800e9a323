namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data sources.  These should match constants in DataSource.java
    /// </summary>
    public enum DataSource
    {
        /// <summary>Fetch data from the cache first. 
        /// Reads from online storage only if the data is stale or there is a cache miss. 
        /// </summary>
        ReadCacheOrNetwork, 

        /// <summary>Retrieve data from online storage only. 
        /// </summary>
        ReadNetworkOnly
    }
}
