namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Definition of delegate called when an invitation is received.
    /// </summary>
    /// <param name="invitation">Invitation.  This contains the invitation ID.</param>
    /// <param name="shouldAutoAccept">Whether the invitation SHOULD be automatically accepted; this is
    ///        currently determined by whether there was exactly one invitation when the invitation
    ///        callback was called.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
