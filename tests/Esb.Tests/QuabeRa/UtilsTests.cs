/*
 * Tests three utilities. TypeRepository maps interfaces to types: a [Singleton] class is created
 * once and shared by every interface mapped to it, while any other type gets a new instance on
 * each GetItem. SoftwareLicense in its trial edition grants only the standard form types.
 * SoftwareSetting.GetStringArguments is checked by handing its output to a real printf process, so
 * the operating system's own argument parsing decides whether values containing spaces stay whole.
 */
using System.Diagnostics;
using QuabeRa.Core;
using QuabeRa.Core.Enums;
using QuabeRa.Core.Settings;
using QuabeRa.Utils;
using QuabeRa.Utils.Attributes;
using Xunit;

namespace Esb.Tests.Library
{
    /// <summary>TypeRepository, the licence edition and the viewer's command line.</summary>
    public class UtilsTests
    {
        public interface IFirst { }

        public interface ISecond { }

        /// <summary>
        /// The Singleton attribute makes one instance serve both IFirst and ISecond.
        /// </summary>
        [Singleton]
        public class Shared : IFirst, ISecond { }

        public interface IPlain { }

        public class Plain : IPlain { }

        [Fact]
        public void TypeRepositoryCreatesASingletonOnce()
        {
            TypeRepository.Register<IFirst, Shared>();
            TypeRepository.Register<ISecond, Shared>();
            TypeRepository.Register<IPlain, Plain>();

            Assert.Same(TypeRepository.GetItem<IFirst>(), TypeRepository.GetItem<ISecond>());
            // Without the attribute, each GetItem builds a fresh Plain.
            Assert.NotSame(TypeRepository.GetItem<IPlain>(), TypeRepository.GetItem<IPlain>());

            var plain = new Plain();
            // Registering an instance replaces the earlier type mapping, and GetItem then returns
            // that exact object.
            TypeRepository.Register<IPlain>(plain);
            Assert.Same(plain, TypeRepository.GetItem<IPlain>());
        }

        [Fact]
        public void TrialGrantsTheStandardFormTypesOnly()
        {
            var license = new SoftwareLicense();

            // A key that is not valid makes Register return false, and the licence stays Trial.
            Assert.False(license.Register("someone@example.com"));
            Assert.Equal(SoftwareVersion.Trial, license.SoftwareVersion);
            // The type name is passed as the failure message, so a failing run shows which form
            // type was wrong.
            foreach (var type in new[] { FormObjectType.Detail, FormObjectType.Grid, FormObjectType.ListDetail, FormObjectType.Modal, FormObjectType.Report })
                Assert.True(license.HasAccess(type), type.ToString());
            foreach (var type in new[] { FormObjectType.Export, FormObjectType.Import, FormObjectType.Line, FormObjectType.Polygon, FormObjectType.Rectangle, FormObjectType.Triangle })
                Assert.False(license.HasAccess(type), type.ToString());
        }

        [Fact]
        public void StringArgumentsKeepSpacesInPaths()
        {
            var setting = new SoftwareSetting { Datalocation = "/tmp/My Projects/shop.esb", ImageLocation = @"C:\My Images\", Test = true };

            var arguments = SoftwareSetting.GetStringArguments(setting);

            Assert.Contains("Datalocation=\"/tmp/My Projects/shop.esb\"", arguments);
            // The program receives each setting as one argument (printf prints one per line).
            var info = new ProcessStartInfo("printf", "\"%s\\n\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                // Argument parsing strips the quotes, which is why the expected lines contain
                // none.
                var lines = process.StandardOutput.ReadToEnd().Split('\n');
                Assert.Contains("Datalocation=/tmp/My Projects/shop.esb", lines);
                Assert.Contains(@"ImageLocation=C:\My Images\", lines);
                Assert.Contains("Test=True", lines);
            }
        }
    }
}
