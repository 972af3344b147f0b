/*
 * Declares an internal interface that creates token clients and platform configuration and fetches
 * player stats, plus a delegate that reports progress for an id and answers through a callback.
 */
using System;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using Types = GooglePlayGames.Native.Cwrapper.Types;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Achievements;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Video;
using GooglePlayGames.OurUtils;
using UnityEngine;

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		TokenClient CreateTokenClient(bool reset);

		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

		/// <summary>
		/// Works from a native API client pointer and returns a status code and the stats through
		/// the callback, not a return value.
		/// </summary>
		void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
	}

	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
