using System;
using System.Management;
using Microsoft.Win32;
using Prisarex.Controllers.WMI;
using Xunit;
using static Prisarex.Controllers.Enums;

namespace WindowsDashboard.Tests.Wmi
{
    /// <summary>003's StdRegProv reader, over the stand-in, which reads this machine's registry.</summary>
    public class RegistryControllerTests : WmiTest, IDisposable
    {
        private readonly string _path = @"Software\WindowsDashboardTests\" + Guid.NewGuid().ToString("N");
        private readonly ManagementScope _default = new ManagementScope(@"\\.\root\default", null);

        public RegistryControllerTests()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(_path))
            {
                key.SetValue("sz", "text");
                key.SetValue("expand", "%WD_TEST_VAR%/x", RegistryValueKind.ExpandString);
                key.SetValue("multi", new[] { "a", "b" });
                key.SetValue("dword", 42);
                key.SetValue("binary", new byte[] { 0x41, 0x42 });
                key.CreateSubKey("child").Dispose();
            }
            Environment.SetEnvironmentVariable("WD_TEST_VAR", "home");
        }

        public void Dispose() => Registry.CurrentUser.DeleteSubKeyTree(_path);

        private string Read(string name, RegType type) => RegistryController.GetRegistryValue(_default, RegistryHive.CurrentUser, _path, name, type);

        [Fact]
        public void GetRegistryValue_ReadsEachValueType()
        {
            Assert.Equal("text", Read("sz", RegType.RegSz));
            Assert.Equal("home/x", Read("expand", RegType.RegExpandSz));
            Assert.Equal("a b", Read("multi", RegType.RegMultiSz));
            Assert.Equal("42", Read("dword", RegType.RegDword));
            Assert.Equal("AB", Read("binary", RegType.RegBinary));
            Assert.Equal("", Read("dword", RegType.RegSz));
            Assert.Equal("", Read("missing", RegType.RegBinary));
        }

        [Fact]
        public void ValueAndSubKeyLists()
        {
            var values = RegistryController.GetRegistryValueList(RegistryHive.CurrentUser, _path, ".", Scope);

            Assert.Contains(values, v => v[0] == "dword" && v[1] == "42");
            Assert.Contains(values, v => v[0] == "multi" && v[1] == "a b");
            Assert.Equal(5, values.Count);
            Assert.Equal(new[] { "child" }, RegistryController.GetRegistrySubKeyList(RegistryHive.CurrentUser, _path, ".", Scope));
            Assert.Null(RegistryController.GetRegistrySubKeyList(RegistryHive.CurrentUser, _path + @"\none", ".", Scope));
        }
    }
}
