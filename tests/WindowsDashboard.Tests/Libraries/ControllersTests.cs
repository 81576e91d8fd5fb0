using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using Prisarex.Controllers;
using Xunit;
using static Prisarex.Controllers.Enums;

namespace WindowsDashboard.Tests.Libraries
{
    public class ControllersTests
    {
        public ControllersTests() => Stubs.OnPath();

        [Fact]
        public void ServiceController_CreatesStartsStopsAndRemovesAServiceThroughSc()
        {
            var program = Path.Combine(Stubs.TempFolder(), "svc host");
            File.WriteAllText(program, "");
            var name = "Test Svc " + Guid.NewGuid().ToString("N");

            Assert.Equal(ServiceCreationStatus.Success, ServiceController.CreateService(name, "about", program, "Test service"));
            Assert.Equal(ServiceCreationStatus.Failure, ServiceController.CreateService(name, "about", program, "Test service"));
            Assert.False(ServiceController.IsServiceRunning(name));
            Assert.Equal(ServiceStateChangeStatus.Success, ServiceController.StartService(name));
            Assert.True(ServiceController.IsServiceRunning(name));
            Assert.Equal(ServiceStateChangeStatus.Failure, ServiceController.StartService(name));
            Assert.Equal(ServiceStateChangeStatus.Success, ServiceController.StopService(name));
            Assert.False(ServiceController.IsServiceRunning(name));
            Assert.Equal(ServiceStateChangeStatus.Failure, ServiceController.StopService(name));
            // Removing a service that no longer exists still counts as removed.
            Assert.Equal(ServiceStateChangeStatus.Success, ServiceController.RemoveService(name));
            Assert.Equal(ServiceStateChangeStatus.Success, ServiceController.RemoveService(name));
        }

        [Fact]
        public void SqlController_AttachesADatabaseOnceAndAddsAPullSubscription()
        {
            var dir = Stubs.TempFolder();
            var mdf = Path.Combine(dir, "Data's.mdf");
            var ldf = Path.Combine(dir, "Data_log.ldf");
            File.WriteAllText(mdf, "");
            File.WriteAllText(ldf, "");
            var db = "Sub]" + Guid.NewGuid().ToString("N");

            Assert.Equal(AttachDatabaseStatus.Success, SqlController.AttachDatabase("PC\\SQL", "sa", "pw", db, mdf, ldf));
            Assert.Equal(AttachDatabaseStatus.Exists, SqlController.AttachDatabase("PC\\SQL", "sa", "pw", db, mdf, ldf));
            Assert.Equal(AttachDatabaseStatus.Failure, SqlController.AttachDatabase("PC\\SQL", "sa", "pw", db + "2", mdf + ".missing", ldf));

            Assert.Equal(AttachDatabaseStatus.Success, SqlController.CreateSubscription("PC\\SQL", "sa", "pw", "O'Hub", "Pub", "Central", db, "host"));
            Assert.Equal(AttachDatabaseStatus.Exists, SqlController.CreateSubscription("PC\\SQL", "sa", "pw", "O'Hub", "Pub", "Central", db, "host"));
            Assert.Equal(AttachDatabaseStatus.Failure, SqlController.CreateSubscription("PC\\SQL", "sa", "pw", "O'Hub", "Pub", "Central", db + "2", "host"));
        }

        // RegistryController's readers open keys through RegistryKey.OpenRemoteBaseKey, which Mono
        // does not implement even for the local machine, so only its writers run here.
        [Fact]
        public void RegistryController_CreatesAKeyAndSetsAValueOnlyWhereTheKeyExists()
        {
            var path = @"SOFTWARE\WindowsDashboardTests\" + Guid.NewGuid().ToString("N");
            RegistryController.GetSubKey(Registry.LocalMachine, path).Close();

            RegistryController.SetRegistryValue(path, "Port", "1433", RegistryValueKind.String);
            RegistryController.SetRegistryValue(path + @"\Missing", "Port", "1433", RegistryValueKind.String);

            using (var key = RegistryController.GetSubKey(Registry.LocalMachine, path))
                Assert.Equal("1433", key.GetValue("Port"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(path + @"\Missing"));
        }

        [Fact]
        public void SqlController_SetsAFixedTcpPortAndRestartsSqlExpress()
        {
            var program = Path.Combine(Stubs.TempFolder(), "sqlservr");
            File.WriteAllText(program, "");
            ServiceController.CreateService("MSSQL$SQLEXPRESS", "SQL Server", program, "SQL Server (SQLEXPRESS)");
            const string ipAll = @"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL10_50.SQLEXPRESS\MSSQLServer\SuperSocketNetLib\Tcp\IPAll";
            var instance = @"SOFTWARE\WindowsDashboardTests\" + Guid.NewGuid().ToString("N");
            using (var key = Registry.LocalMachine.CreateSubKey(ipAll)) key.SetValue("TcpDynamicPorts", "49172");
            Registry.LocalMachine.CreateSubKey(instance + @"\SuperSocketNetLib\Tcp").Close();

            SqlController.SetSqlTcpPort(instance, "1500");

            using (var key = Registry.LocalMachine.OpenSubKey(ipAll))
            {
                Assert.Equal("", key.GetValue("TcpDynamicPorts"));
                Assert.Equal("1500", key.GetValue("TcpPort"));
            }
            using (var key = Registry.LocalMachine.OpenSubKey(instance + @"\SuperSocketNetLib\Tcp"))
                Assert.Equal("1500", key.GetValue("TcpPort"));
            Assert.True(ServiceController.IsServiceRunning("MSSQL$SQLEXPRESS"));
        }

        [Fact]
        public void NetworkController_ListsIPv4AddressesAndTestsAPort()
        {
            var ips = NetworkController.GetIpAddresses();
            Assert.NotEmpty(ips);
            Assert.All(ips, ip => Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse(ip).AddressFamily));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Assert.True(NetworkController.TestPort("127.0.0.1", port));
            listener.Stop();
            Assert.False(NetworkController.TestPort("127.0.0.1", port));
        }

        [Fact]
        public void ProcessController_ReturnsTheOutputOrTheErrorText()
        {
            var dir = Stubs.TempFolder();
            Assert.Equal(dir + "\n", ProcessController.ExecuteProcess("pwd", "", dir));
            Assert.Contains("find", ProcessController.ExecuteProcess("no-such-program-" + Guid.NewGuid().ToString("N")), StringComparison.OrdinalIgnoreCase);
        }
    }
}
