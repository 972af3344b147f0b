/*
 * Declares callback delegates for an incoming turn-based match and an invitation, each with an
 * auto-launch or auto-accept flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate (Invitation invitation, bool shouldAutoAccept);
}
