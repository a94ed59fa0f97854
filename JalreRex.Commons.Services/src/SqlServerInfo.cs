/*
 * Describes one SQL Server instance through public fields: server and instance name, clustering
 * flag, version, TCP port, named pipes and IP address. The constructor takes an IP address and an
 * info string and is private, so instances can be created only inside the class. Both
 * SearchForServers overloads return a list of them; one takes a UDP port and the other takes no
 * argument.
 */
namespace JalreRex.Commons.Services
  {
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Net.Sockets;
  using System.Runtime.CompilerServices;

  public class SqlServerInfo
    {
    public string ServerName;
    public string InstanceName;
    public bool IsClustered;
    public string Version;
    public int TcpPort;
    public string NamedPipes;
    public IPAddress ServerIpAddress;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private SqlServerInfo(IPAddress ipAddress, string serverInfo)
      {
      this.ServerName = "abc";
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<SqlServerInfo> SearchForServers(int udpPort)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<SqlServerInfo> SearchForServers()
      {
      return null;
      }
    }
  }
