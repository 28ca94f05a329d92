/*
 * Tests that write an old-format project (.tsb) with the older business objects and then run the
 * two-step upgrade. DefaultConnectionManager.UpdateDatabase writes a copy with the new extension
 * beside the old file and returns its path. ProjectUpdateHelper.UpdateSoftware then turns the old
 * objects in that copy into a SoftwareObject with forms, relations, addons and layout differences.
 * The asserts read the upgraded copy and compare joined strings, so a single failure shows several
 * values at once. Dispose deletes the folder recursively.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using Esb.UI.Helper;
using QuabeRa.BusinessObjects;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using QuabeRa.Utils.Enums;
using Xunit;

namespace Esb.Tests
{
    /// <summary>An old project (.tsb) upgraded as the project list opens it.</summary>
    public class UpgradeTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "esb upgrade " + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>Writes an old project, upgrades it (a copy beside it) and opens the copy.</summary>
        private Session Upgrade(Action<Session, Software> write)
        {
            // Start runs here because this class does not derive from MainFormTest.
            TestSupport.Start();
            var path = Path.Combine(folder, "old project.tsb");
            using (var session = ConnectionHelper.GetSession(path, true))
            {
                write(session, new Software(session));
                session.CommitTransaction();
            }
            // The expected path changes only the extension and keeps the folder and the space in
            // the name.
            var upgraded = DefaultConnectionManager.UpdateDatabase(path);
            Assert.Equal(Path.Combine(folder, "old project.esb"), upgraded);
            new ProjectUpdateHelper().UpdateSoftware(upgraded);
            // The caller owns the returned session and disposes it through using.
            return ConnectionHelper.GetSession(upgraded);
        }

        [Fact]
        public void UpgradeCopiesFormsFieldsContentRelationsAddonsLicenceAndLayout()
        {
            var serial = Guid.NewGuid().ToString();
            using (var upgraded = Upgrade((session, old) =>
            {
                // A random serial lets the final assert prove that this licence serial reached the
                // program's data file.
                old.TrialActivationSerial = serial;
                old.Reports = old.KPI = true;
                var customer = new BO(session) { BOName = "Customer" };
                customer.BOProperties.Add(new BOProperty(session) { PropertyEditor = Editors.Signature, VisibleInDetail = true, VisibleInListLookup = true });
                customer.Calculations.Add(new Calculation(session) { PropertyType = FieldTypes.Decimal, Expression = "1+1" });
                customer.StaticTexts.Add(new StaticText(session) { RTF = "text" });
                customer.Hyperlinks.Add(new StaticHyperlink(session) { HyperlinkURL = "link" });
                customer.StaticImages.Add(new StaticImage(session) { URL = "image" });
                customer.Browser.Add(new StaticBrowser(session) { URL = "browser" });
                // Order is added before Customer, so after the upgrade Customer is Forms[1], and
                // ChildBO, which is CustomObjects[0], is Order.
                old.CustomObjects.Add(new BO(session) { BOName = "Order" });
                old.CustomObjects.Add(customer);
                old.ObjectRelations.Add(new BORelation(session) { ParentBO = customer, ChildBO = old.CustomObjects[0], RelationalType = BORelation.RelationTypes.Intersect });
                // Of these aspects, MyDefaultLayout becomes the unnamed default aspect, de keeps
                // its name, and fr, which has no Xml, does not appear in the result.
                new ModelChangeAspect(session) { AspectName = "MyDefaultLayout", Xml = "<Default/>" };
                new ModelChangeAspect(session) { AspectName = "de", Xml = "<German/>" };
                new ModelChangeAspect(session) { AspectName = "fr" };
                // The store exists alongside the aspects, and the second test shows it is used
                // only when there are no aspects.
                new SingletonStore(session) { Aspect = "Store", XmlContent = "<Application/>" };
            }))
            {
                var software = upgraded.FindObject<SoftwareObject>(null);
                var customer = software.Forms[1];
                var field = customer.Properties[0];
                var total = customer.Properties[1];
                // Signature becomes Sketcher and VisibleInList comes out false, while the other
                // flags are copied across.
                Assert.Equal("Sketcher True False True", string.Join(" ", field.PropertyEditor, field.VisibleInDetail, field.VisibleInList, field.VisibleInListLookup));
                // The calculation becomes the second property, with the Calculation editor and its
                // expression copied.
                Assert.Equal("Calculation Decimal 1+1", string.Join(" ", total.PropertyEditor, total.PropertyType, total.CalcExpression));
                Assert.Equal("text link image browser", string.Join(" ", customer.StaticTexts[0].RTF, customer.Hyperlinks[0].HyperlinkURL, customer.StaticImages[0].URL, customer.Browser[0].URL));
                var relation = software.FormRelations.Single();
                Assert.Equal("Customer Intersect Order", string.Join(" ", relation.ParentForm.Name, relation.RelationalType, relation.ChildForm.Name));
                Assert.Equal(new[] { "Reports True", "KPI True" }, software.Addons.Select(a => a.Addon + " " + a.IsEnabled));
                var layout = new XPCollection<ModelDifference>(upgraded).Single();
                // A single ModelDifference with the context Win holds the aspects.
                Assert.Equal(new[] { "Win =<Default/>", "Win de=<German/>" }, layout.Aspects.Select(a => layout.ContextId + " " + a.Name + "=" + a.Xml));
            }
            // The serial is read back as a LicenseObject from the program's data file, not from
            // the project.
            Assert.Equal(serial, ProjectTests.Stored(ProjectTests.DataFile, s => s.FindObject<LicenseObject>(null).ActivationSerial));
        }

        [Fact]
        public void WithoutModelChangeAspectsTheSingletonStoreKeepsOnlyNavigationViewsAndModel()
        {
            // With no ModelChangeAspect, the store's XML becomes the default aspect. ActionDesign
            // is removed, and the rest is written out again as self-closing elements with a space
            // before the slash.
            using (var upgraded = Upgrade((session, old) => new SingletonStore(session) { Aspect = "Default", XmlContent = "<Application><ActionDesign/><BOModel/><NavigationItems/><Views/></Application>" }))
            {
                var aspect = new XPCollection<ModelDifference>(upgraded).Single().Aspects.Single();
                Assert.Equal("=<Application><BOModel /><NavigationItems /><Views /></Application>", aspect.Name + "=" + aspect.Xml);
            }
        }
    }
}
