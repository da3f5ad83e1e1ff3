// Stand-in for BraviLor.Relay.Client.DataSideChannel: the relay client's channel for data outside components. The mod
// only registers it; nothing of it is called.
namespace BraviLor.Relay.Client;

public sealed class DataSideChannel;
