using System;

namespace GooglePlayGames.BasicApi
{
    // Delegate declaration.

    /// <summary>
    /// Delegate called when invitations are received. This is passed to the
    /// InvitationManager in RequestInvitations. If shouldAutoAccept is true,
    /// it means the user clicked on a notification, indicating they are
    /// accepting that invitatation. if false, it means that they received an
    /// invitation, but have not expressed explicit acceptance.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}

namespace GooglePlayGames
{
    /// <summary>
    /// Internal, so only code in the same assembly can use this type. Progress is a double and the
    /// callback receives one bool.
    /// </summary>
    internal delegate void ReportProgress(
        string id,
        double progress,
        Action<bool> callback);
}
