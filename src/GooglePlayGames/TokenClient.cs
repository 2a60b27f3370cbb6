namespace GooglePlayGames
{
    /// <summary>
    /// Each call returns its token or value as a string. The authorization code and ID token calls
    /// need the server client ID.
    /// </summary>
    internal interface TokenClient
    {
        /**
         * Retrieves the email of the authenticated user.
         */
        string GetEmail();
 
        /**
         * Gets an OAuth access token with the specified scopes. Call this method when you need to authenticate with a backend or
         * get information from Google APIs.
         */
        string GetAccessToken();

        /**
         * Gets an OAuth authorization code with the plus.login scope.
         */
        string GetAuthorizationCode(string serverClientId);

        /**
         * Retrieves an OpenID Connect ID token that can be passed to the validation method on your backend server to validate
         * the identity of the current user.
         */
        string GetIdToken(string serverClientId);
        
        void SetRationale(string rationale);
    }
}
