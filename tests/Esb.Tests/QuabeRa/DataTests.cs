/*
 * Tests that write a small project file through ConnectionHelper, read it back in a separate
 * session, rebuild it with DatabaseTools.RepairDatabase and copy its object graph into another
 * session with CloneHelper. xUnit creates a new instance for each test, so every test gets its own
 * temporary folder: the constructor creates it and Dispose deletes it recursively. WriteProject is
 * the shared fixture. It commits one SoftwareObject holding two forms, a property with one list
 * item, an image and a relation, and the tests assert on exactly that graph.
 */
using System;
using System.Drawing;
using System.IO;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using Xunit;

namespace Esb.Tests.Library
{
    /// <summary>Project files through ConnectionHelper, the old-format update, repair and cloning.</summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the name keeps parallel runs and leftover folders apart, and the space
        /// in the name makes every path contain a space.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "esb data tests " + Guid.NewGuid().ToString("N"));

        public DataTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Builds the fixture in a session opened with true, commits it and closes the session
        /// before returning, so readers open a file that no other session holds.
        /// </summary>
        private string WriteProject(string name)
        {
            var path = Path.Combine(folder, name);
            using (var uow = ConnectionHelper.GetSession(path, true))
            {
                var software = new SoftwareObject(uow) { ProjectName = "Shop", SoftwareInterface = SoftwareObject.DocumentInterface.MDI };
                // A 4×3 bitmap with one red pixel at (1,2) lets the reader check that both the
                // size and the pixel content survive the round trip.
                var image = new Bitmap(4, 3);
                image.SetPixel(1, 2, Color.Red);
                var customer = new FormObject(uow) { Name = "Customer", FormType = FormObjectType.Grid, FormImage = image };
                var order = new FormObject(uow) { Name = "Order" };
                var property = new FormPropertyObject(uow) { PropertyName = "Kind", PropertyEditor = PropertyEditorType.DropdownList };
                property.PropertyItems.Add(new FormPropertyItemObject(uow) { Caption = "Big", ItemValue = "1" });
                customer.Properties.Add(property);
                software.Forms.Add(customer);
                software.Forms.Add(order);
                // The relation points at two forms of the same graph, so the read-back can check
                // that references resolve to the loaded instances.
                software.FormRelations.Add(new FormRelationObject(uow) { ParentForm = customer, ChildForm = order, RelationalType = RelationTypes.LeftJoin });
                uow.CommitTransaction();
            }
            return path;
        }

        [Fact]
        public void ProjectFileReadsBack()
        {
            // Without the create flag, opening a file that does not exist must fail rather than
            // create an empty one.
            Assert.Throws<FileNotFoundException>(() => ConnectionHelper.GetSession(Path.Combine(folder, "missing.esb")));
            var path = WriteProject("my shop.esb");

            using (var uow = ConnectionHelper.GetSession(path))
            {
                var software = uow.FindObject<SoftwareObject>(null);
                Assert.Equal("Shop", software.ProjectName);
                Assert.Equal(SoftwareObject.DocumentInterface.MDI, software.SoftwareInterface);
                // Order is asserted, so the collection must come back in insertion order:
                // Customer, then Order.
                Assert.Equal(new[] { "Customer", "Order" }, new[] { software.Forms[0].Name, software.Forms[1].Name });
                Assert.Equal(FormObjectType.Grid, software.Forms[0].FormType);
                Assert.Equal("1", software.Forms[0].Properties[0].PropertyItems[0].ItemValue);
                // Assert.Same rather than Equal: the relation's ends must be the very objects
                // found in the Forms collection.
                Assert.Same(software.Forms[0], software.FormRelations[0].ParentForm);
                Assert.Same(software.Forms[1], software.FormRelations[0].ChildForm);
                // Id is expected to be the Oid rendered as a string.
                Assert.Equal(software.Forms[0].Oid.ToString(), software.Forms[0].Id);
                // FormImage is copied into a new Bitmap before its pixels are read.
                var image = new Bitmap(software.Forms[0].FormImage);
                Assert.Equal(new Size(4, 3), image.Size);
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(1, 2).ToArgb());
            }
        }

        [Fact]
        public void RepairDatabaseRebuildsAGoodFileAndRefusesOthers()
        {
            var tools = new DatabaseTools();
            var path = WriteProject("good.esb");

            // While another session holds the file open, repair must refuse with an IOException;
            // the using block closes that session before the next call.
            using (var uow = ConnectionHelper.GetSession(path))
                Assert.Throws<IOException>(() => tools.RepairDatabase(path, ""));
            tools.RepairDatabase(path, "");
            using (var uow = ConnectionHelper.GetSession(path))
                Assert.Equal(2, uow.FindObject<SoftwareObject>(null).Forms.Count);

            var text = Path.Combine(folder, "notes.esb");
            // A file of 2000 'x' characters has the project extension but is not a database; any
            // exception type is accepted for it.
            File.WriteAllText(text, new string('x', 2000));
            Assert.ThrowsAny<Exception>(() => tools.RepairDatabase(text, ""));
        }

        [Fact]
        public void CloneCopiesOwnedListsIntoAnotherSession()
        {
            // The true flag creates the target file empty so that it can receive the copy.
            using (var source = ConnectionHelper.GetSession(WriteProject("source.esb")))
            using (var target = ConnectionHelper.GetSession(Path.Combine(folder, "target.esb"), true))
            {
                var software = source.FindObject<SoftwareObject>(null);
                // With the third argument true, the owned lists (forms, properties, items,
                // relations) are copied as well, as the asserts below show.
                var copy = (SoftwareObject)new CloneHelper(target).Clone(software, false, true);

                Assert.Same(target, copy.Session);
                // The copy is a new object with its own key, not the source attached to another
                // session.
                Assert.NotEqual(software.Oid, copy.Oid);
                Assert.Equal("Shop", copy.ProjectName);
                Assert.Equal(2, copy.Forms.Count);
                Assert.Same(target, copy.Forms[0].Session);
                Assert.Equal("Big", copy.Forms[0].Properties[0].PropertyItems[0].Caption);
                // The copied relation's parent is the copied form, so references inside the copied
                // graph are mapped to the copies.
                Assert.Same(copy.Forms[0], copy.FormRelations[0].ParentForm);

                // A reference to an object that was not copied stays the same object in its own
                // session, and becomes the object with that key (none here) in another.
                var relation = software.FormRelations[0];
                Assert.Same(relation.ParentForm, ((FormRelationObject)new CloneHelper(source).Clone(relation, false, true)).ParentForm);
                Assert.Null(((FormRelationObject)new CloneHelper(target).Clone(relation, false, true)).ParentForm);
                // With the third argument false, the owned Properties list stays empty in the
                // copy.
                Assert.Empty(((FormObject)new CloneHelper(target).Clone(software.Forms[0], false, false)).Properties);
            }
        }
    }
}
