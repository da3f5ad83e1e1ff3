/*
 * Works out the client identity once, at construction, and exposes it with the mod path as
 * read-only values; launcher values win over config.
 */
using System;
using BraviLor.Api.Multiplayer.Client;

namespace OblivionMpCSharpMod
{
    internal class ModData
    {
        public ModData(
            string modPath,
            AppConfig config,
            LaunchParameters launchParameters)
        {
            ModPath = modPath;
            // An empty launcher GUID counts as absent, so ClientId falls back to config.ClientId.
            IsClientIdFromLauncher = launchParameters.UserGuid != Guid.Empty;
            ClientId = IsClientIdFromLauncher ? launchParameters.UserGuid : config.ClientId;
            // Without a launcher ticket, one is parsed from the ClientId chosen above.
            Ticket = launchParameters.Ticket != default
                ? launchParameters.Ticket
                : ConnectionTicket.Parse(ClientId.ToString());
        }

        public string ModPath { get; }
        public Guid ClientId { get; }
        public bool IsClientIdFromLauncher { get; }
        public ConnectionTicket Ticket { get; }
    }
}
