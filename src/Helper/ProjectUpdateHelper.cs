/*
 * Converts a project database from one object model to another inside a single XPO unit of work.
 * It reads the stored Software record and its BO, relation, property, calculation and
 * static-content children. From these it builds a SoftwareObject with forms, form relations and
 * addons. Old enum values are mapped onto the new enums, and unknown values fall back to a
 * default. Saved model settings are copied into a ModelDifference, either from ModelChangeAspect
 * rows or, if there are none, from SingletonStore rows. Everything is committed at the end, except
 * the license fields, which are committed earlier in the license's own session.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using QuabeRa.BusinessObjects;
using System;
using System.Linq;
using System.Dynamic;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;
using QuabeRa.Data.Helper;
using QuabeRa.Core.Singletons;
using QuabeRa.Proxies;
using DevExpress.Persistent.BaseImpl;

namespace Esb.UI.Helper
{
    public class ProjectUpdateHelper
    {
        /// <summary>
        /// Entry point of the conversion. All new objects are created in the session opened here,
        /// so the single commit at the end persists them together. If anything throws before that,
        /// only the license changes have been committed.
        /// </summary>
        public void UpdateSoftware(string path)
        {
            using (UnitOfWork session = ConnectionHelper.GetSession(path, true, ""))
            {
                // FindObject with null criteria returns the first Software found, so the code
                // expects the database to hold one project record. Every later step reads from it.
                Software project = session.FindObject<Software>(null);
                SoftwareObject newProject = new SoftwareObject(session);
                newProject.Brandable = project.Brandable;
                newProject.Category = project.Category;
                newProject.Customizable = project.Customizable;
                newProject.IconPath = project.IconPath;
                newProject.ImageSplashScreen = project.ImageSplashScreen;
                newProject.InstallationGUID = project.InstallationGUID;
                newProject.ProjectDescription = project.ProjectDescription;
                newProject.ProjectName = project.ProjectName;
                // Maps the old interface enum value by value; any value other than Tabbed, MDI or
                // SDI becomes Tabbed.
                if (project.SoftwareInterface == Software.DocumentInterface.Tabbed)
                {
                    newProject.SoftwareInterface =
                    SoftwareObject.DocumentInterface.Tabbed;
                }
                else if (project.SoftwareInterface == Software.DocumentInterface.MDI)
                {
                    newProject.SoftwareInterface =
                    SoftwareObject.DocumentInterface.MDI;
                }
                else if (project.SoftwareInterface == Software.DocumentInterface.SDI)
                {
                    newProject.SoftwareInterface =
                    SoftwareObject.DocumentInterface.SDI;
                }
                else
                {
                    newProject.SoftwareInterface =
                    SoftwareObject.DocumentInterface.Tabbed;
                }

                newProject.SoftwareSkin = project.SoftwareSkin;
                newProject.SoftwareTitle = project.SoftwareTitle;
                newProject.SoftwareVersion = project.SoftwareVersion;

                // Trial settings move onto the shared license object rather than the new project.
                // They are committed right away through the license's own session, independently
                // of the project commit below.
                LicenseObject oldLic = LicenseSingleton.Instance.License;
                oldLic.ActivationSerial = project.TrialActivationSerial;
                oldLic.TrialHTML = project.TrialHTML;
                oldLic.TrialPeriodDays = project.TrialPeriodDays;
                oldLic.Save();
                oldLic.Session.CommitTransaction();

                // Forms must all exist before the relation loop, because relations look their
                // forms up by name in newProject.Forms.
                foreach (BO bo in project.CustomObjects)
                {
                    // Each BO becomes one form, with its properties and static content, through
                    // UpdateFormObject.
                    FormObject form = UpdateFormObject(bo, session);

                    newProject.Forms.Add(form);
                }

                foreach (BORelation relation in project.ObjectRelations)
                {
                    // The lookups compare by reference, so they return the relation's own parent
                    // and child BOs. Only their BOName is used to find the matching forms.
                    BO parent =
                    project.CustomObjects.FirstOrDefault(c => c == relation.ParentBO);
                    BO child = project.CustomObjects.FirstOrDefault(c => c ==
                    relation.ChildBO);
                    FormRelationObject rel = new FormRelationObject(session);
                    // Forms are found by Name equal to BOName. If two BOs share a name, both
                    // lookups return the first form added with it, for example the first
                    // "Customer" form.
                    FormObject parentForm = newProject.Forms.FirstOrDefault(c =>
                    c.Name == parent.BOName);
                    FormObject childForm = newProject.Forms.FirstOrDefault(c =>
                    c.Name == child.BOName);
                    rel.ParentForm = parentForm;
                    rel.ChildForm = childForm;

                    // LeftJoin, Intersect and Inner map to their new counterparts; any other value
                    // becomes Inner.
                    switch (relation.RelationalType)
                    {
                        case BORelation.RelationTypes.LeftJoin:
                            rel.RelationalType = RelationTypes.LeftJoin;
                            break;
                        case BORelation.RelationTypes.Intersect:
                            rel.RelationalType = RelationTypes.Intersect;
                            break;
                        case BORelation.RelationTypes.Inner:
                            rel.RelationalType = RelationTypes.Inner;
                            break;
                        default:
                            rel.RelationalType = RelationTypes.Inner;
                            break;
                    }

                    newProject.FormRelations.Add(rel);
                }

                // Each true flag adds one new enabled addon record, and false flags add nothing.
                // For example, Reports and KPI set gives exactly two addons.
                if (project.Reports) newProject.Addons.Add(GetAddon(SoftwareComponent.Reports, session));
                if (project.Charts) newProject.Addons.Add(GetAddon(SoftwareComponent.Charting, session));
                if (project.Security) newProject.Addons.Add(GetAddon(SoftwareComponent.Security, session));
                if (project.AuditTrail) newProject.Addons.Add(GetAddon(SoftwareComponent.AuditTrial, session));
                if (project.KPI) newProject.Addons.Add(GetAddon(SoftwareComponent.KPI, session));
                if (project.StateMachine) newProject.Addons.Add(GetAddon(SoftwareComponent.StateMachine, session));
                if (project.Dashboards) newProject.Addons.Add(GetAddon(SoftwareComponent.Dashboards, session));

                // Model settings come from ModelChangeAspect rows when any exist. SingletonStore
                // is read only when there are none, so the two sources are never combined.
                if (!CheckModelAspect(session))
                {
                    CheckSingletonStore(session);
                }

                // Saving the project and committing the unit of work persists the forms,
                // relations, addons and any ModelDifference created above. The connection is then
                // closed explicitly before the session is disposed.
                newProject.Save();
                session.CommitTransaction();
                session.DataLayer.Connection.Close();
            }
        }

        /// <summary>
        /// Builds one FormObject from a BO. It copies, in order, its properties, calculations,
        /// static texts, hyperlinks, static images and browser entries into the form's collections,
        /// and returns the form unsaved. The form and its regular properties are created in
        /// bo.Session, while the calculation and static-content objects use the session argument.
        /// In UpdateSoftware these are the same unit of work, because the BOs come from the project
        /// loaded in it.
        /// </summary>
        public FormObject UpdateFormObject(BO bo, Session session)
        {
            FormObject form = GetForm(bo);

            foreach (BOProperty property in bo.BOProperties)
            {
                FormPropertyObject prop = GetProperty(property);
                form.Properties.Add(prop);
            }

            // Each calculation becomes a form property with the Calculation editor, keeping its
            // expression text unchanged.
            foreach (Calculation calculation in bo.Calculations)
            {
                FormPropertyObject prop = new FormPropertyObject(session);
                prop.PropertyDescription = calculation.Description;
                prop.PropertyName = calculation.CalcName;
                prop.PropertyCaption = calculation.CaptionName;
                prop.PropertyEditor = PropertyEditorType.Calculation;
                // Only Decimal, DateTime, Bytes and Boolean map to themselves; any other field
                // type becomes String.
                prop.PropertyType = GetCalculationType(calculation);
                prop.CalcExpression = calculation.Expression;
                form.Properties.Add(prop);
            }

            // Static texts, hyperlinks, images and browser entries are copied field by field into
            // new objects.
            foreach (StaticText st in bo.StaticTexts)
            {
                StaticTextObject stext = new StaticTextObject(session);
                stext.Description = st.Description;
                stext.RTF = st.RTF;
                form.StaticTexts.Add(stext);
            }

            foreach (StaticHyperlink hyperlink in bo.Hyperlinks)
            {
                StaticHyperlinkObject link = new StaticHyperlinkObject(session);
                link.HyperlinkCaption = hyperlink.HyperlinkCaption;
                link.HyperlinkURL = hyperlink.HyperlinkURL;
                form.Hyperlinks.Add(link);
            }

            foreach (var stimage in bo.StaticImages)
            {
                StaticImageObject image = new StaticImageObject(session);
                image.Image = stimage.Image;
                image.URL = stimage.URL;
                form.StaticImages.Add(image);
            }

            foreach (var browser in bo.Browser)
            {
                BrowserObject br = new BrowserObject(session);
                br.URL = browser.URL;
                form.Browser.Add(br);
            }

            return form;
        }

        /// <summary>
        /// Copies the stored ModelChangeAspect rows into one new ModelDifference, oldest
        /// UpdateTimestamp first. It returns false only when there are no rows, which tells
        /// UpdateSoftware to try SingletonStore instead.
        /// </summary>
        private bool CheckModelAspect(Session session)
        {
            XPClassInfo classInfo = session.GetClassInfo(typeof(ModelChangeAspect));
            SortingCollection sorting = new SortingCollection();
            sorting.Add(new SortProperty("UpdateTimestamp", SortingDirection.Ascending));
            // Null criteria selects all rows, 0 sets no top-record limit, false excludes deleted
            // rows, and true forces a reload from the database.
            var resultCollection = session.GetObjects(classInfo, null, sorting, 0, false, true);
            if (resultCollection == null || resultCollection.Count == 0) return false;

            // All aspects go into one ModelDifference with context "Win".
            ModelDifference mainDifference = new ModelDifference(session);
            mainDifference.ContextId = "Win";
            foreach (ModelChangeAspect mod in resultCollection) 
            {
                // Rows with empty XML are skipped. The method still returns true if every row was
                // empty.
                if (!string.IsNullOrEmpty(mod.Xml))
                {
                    ModelDifferenceAspect aspect = new ModelDifferenceAspect(session);
                    // Any aspect name containing "Default" is stored with an empty name; other
                    // names, such as "de", are kept as they are.
                    if (!mod.AspectName.Contains("Default"))
                    {
                        aspect.Name = mod.AspectName;
                    }
                    else
                    {
                        aspect.Name = string.Empty;
                    }

                    aspect.Xml = mod.Xml;
                    mainDifference.Aspects.Add(aspect);
                    // The same ModelDifference is saved again after each added aspect.
                    mainDifference.Save();
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a ModelDifference from SingletonStore rows in the same way as CheckModelAspect.
        /// In addition, it keeps only three top-level sections of each XML document. UpdateSoftware
        /// ignores the returned value.
        /// </summary>
        private bool CheckSingletonStore(Session session)
        {
            XPClassInfo classInfo = session.GetClassInfo(typeof(SingletonStore));
            SortingCollection sorting = new SortingCollection();
            sorting.Add(new SortProperty("UpdateTimestamp", SortingDirection.Ascending));
            var resultCollection = session.GetObjects(classInfo, null, sorting, 0, false, true);

            if (resultCollection == null || resultCollection.Count == 0) return false;

            ModelDifference mainDifference = new ModelDifference(session);
            mainDifference.ContextId = "Win";

            foreach (SingletonStore single in resultCollection)
            {
                if (!string.IsNullOrEmpty(single.XmlContent))
                {
                    ModelDifferenceAspect aspect = new ModelDifferenceAspect(session);
                    if (!single.Aspect.Contains("Default"))
                    {
                        aspect.Name = single.Aspect;
                    }
                    else
                    {
                        aspect.Name = string.Empty;
                    }

                    // The XML is loaded, pruned and serialized again, so the aspect stores the
                    // filtered document rather than the original content.
                    using (XmlItem xml = new XmlItem())
                    {
                        xml.LoadXmlString(single.XmlContent);

                        foreach (XmlNode node in xml.Root.GetChildNodes())
                        {
                            string tag = node.Tag;
                            // Only NavigationItems, Views and BOModel children of the root are
                            // kept. For example, a root holding Views and Options keeps just
                            // Views.
                            if (tag != "NavigationItems" && tag != "Views" && tag != "BOModel")
                            {
                                xml.Root.RemoveChild(node);
                            }
                        }

                        aspect.Xml = xml.Save();
                        mainDifference.Aspects.Add(aspect);
                        mainDifference.Save();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Creates a new enabled addon record for the given component in the given session.
        /// </summary>
        private SoftwareAddonObject GetAddon(SoftwareComponent component, Session session)
        {
            SoftwareAddonObject addon = new SoftwareAddonObject(session);
            addon.Addon = component;
            addon.IsEnabled = true;
            return addon;
        }

        /// <summary>
        /// Copies a BO's descriptive fields into a new form. The form type is mapped through
        /// GetObjectType.
        /// </summary>
        private FormObject GetForm(BO bo)
        {
            FormObject newform = new FormObject(bo.Session);
            newform.Description = bo.Description;
            newform.FormImageName = bo.ImageName;
            newform.FormType = GetObjectType(bo);
            newform.Name = bo.BOName;
            newform.Caption = bo.Caption;
            newform.NavigationCategory = bo.NavigationCategory;
            return newform;
        }

        /// <summary>
        /// Copies one BO property into a form property, together with its item list and validation
        /// rules, all in the property's own session.
        /// </summary>
        private FormPropertyObject GetProperty(BOProperty property)
        {
            FormPropertyObject prop = new FormPropertyObject(property.Session);
            prop.DefaultProperty = property.DefaultProperty;
            prop.PropertyCaption = property.PropertyCaption;
            prop.PropertyDescription = property.PropertyDescription;
            prop.PropertyEditor = GetPropertyType(property);
            prop.PropertyName = property.PropertyName;
            prop.VisibleInDetail = property.VisibleInDetail;
            prop.VisibleInList = property.VisibleInList;
            prop.VisibleInListLookup = property.VisibleInListLookup;
            foreach (BOPropertyItem item in property.PropertyItems)
            {
                FormPropertyItemObject newitem = new FormPropertyItemObject(property.Session);
                newitem.Caption = item.Caption;
                newitem.ItemValue = item.ItemValue;
                prop.PropertyItems.Add(newitem);
            }

            foreach (PropertyRule rule in property.Rules)
            {
                FormPropertyRuleObject newrule = new FormPropertyRuleObject(property.Session);
                newrule.RuleRange = rule.RuleRange;
                newrule.RuleRangeMaximum = rule.RuleRangeMaximum;
                newrule.RuleRangeMinimum = rule.RuleRangeMinimum;
                newrule.RuleStringComparison = rule.RuleStringComparison;

                // Only InEdit maps to InEdit; every other rule context becomes InNew.
                if (rule.RuleType == PropertyRule.RuleContextType.InEdit)
                {
                    newrule.RuleType = RuleContextType.InEdit;
                }
                else
                {
                    newrule.RuleType = RuleContextType.InNew;
                }
                newrule.RuleUnique = rule.RuleUnique;
                prop.Rules.Add(newrule);
            }
            return prop;
        }

        /// <summary>
        /// The old and new names do not line up one to one: None maps to BaseObject, while
        /// BaseObjectType maps to PersistentObject. Any value not listed also becomes BaseObject.
        /// </summary>
        private FormObjectType GetObjectType(BO bo)
        {
            switch (bo.CustomObjectType)
            {
                case BO.ObjectTypes.None:
                    {
                        return FormObjectType.BaseObject;
                    }

                case BO.ObjectTypes.AccessGroupType:
                    {
                        return FormObjectType.AccessGroup;
                    }

                case BO.ObjectTypes.AccessPermissionType:
                    {
                        return FormObjectType.AccessPermission;
                    }

                case BO.ObjectTypes.FilteredAccessType:
                    {
                        return FormObjectType.Filtred;
                    }

                case BO.ObjectTypes.BaseObjectType:
                    {
                        return FormObjectType.PersistentObject;
                    }

                case BO.ObjectTypes.FileDataType:
                    {
                        return FormObjectType.FileData;
                    }

                case BO.ObjectTypes.NonPersistentType:
                    {
                        return FormObjectType.NonPersistent;
                    }

                default:
                    return FormObjectType.BaseObject;
            }
        }

        private CalcPropertyTypes GetCalculationType(Calculation calc)
        {
            switch (calc.PropertyType)
            {
                case QuabeRa.Utils.Enums.FieldTypes.Decimal:
                    {
                        return CalcPropertyTypes.Decimal;
                    }

                case QuabeRa.Utils.Enums.FieldTypes.DateTime:
                    {
                        return CalcPropertyTypes.DateTime;
                    }

                case QuabeRa.Utils.Enums.FieldTypes.Bytes:
                    {
                        return CalcPropertyTypes.Bytes;
                    }

                case QuabeRa.Utils.Enums.FieldTypes.Boolean:
                    {
                        return CalcPropertyTypes.Boolean;
                    }

                default:
                    return CalcPropertyTypes.String;
            }
        }

        /// <summary>
        /// Maps each old editor value to the new editor of the same name, except Signature, which
        /// becomes Sketcher. Any value not listed becomes Text.
        /// </summary>
        private PropertyEditorType GetPropertyType(BOProperty property)
        {
            switch (property.PropertyEditor)
            {
                case QuabeRa.Utils.Enums.Editors.Boolean:
                    {
                        return PropertyEditorType.Boolean;
                    }

                case QuabeRa.Utils.Enums.Editors.Dropdown:
                    {
                        return PropertyEditorType.DropdownList;
                    }

                case QuabeRa.Utils.Enums.Editors.Email:
                    {
                        return PropertyEditorType.Email;
                    }

                case QuabeRa.Utils.Enums.Editors.Flags:
                    {
                        return PropertyEditorType.Flags;
                    }

                case QuabeRa.Utils.Enums.Editors.Font:
                    {
                        return PropertyEditorType.Font;
                    }

                case QuabeRa.Utils.Enums.Editors.Geo:
                    {
                        return PropertyEditorType.Geo;
                    }

                case QuabeRa.Utils.Enums.Editors.Image:
                    {
                        return PropertyEditorType.Image;
                    }

                case QuabeRa.Utils.Enums.Editors.Language:
                    {
                        return PropertyEditorType.Language;
                    }

                case QuabeRa.Utils.Enums.Editors.Memo:
                    {
                        return PropertyEditorType.Memo;
                    }

                case QuabeRa.Utils.Enums.Editors.Month:
                    {
                        return PropertyEditorType.Month;
                    }

                case QuabeRa.Utils.Enums.Editors.Null:
                    {
                        return PropertyEditorType.Null;
                    }

                case QuabeRa.Utils.Enums.Editors.Number:
                    {
                        return PropertyEditorType.Number;
                    }

                case QuabeRa.Utils.Enums.Editors.Percent:
                    {
                        return PropertyEditorType.Percent;
                    }

                case QuabeRa.Utils.Enums.Editors.Phone:
                    {
                        return PropertyEditorType.Phone;
                    }

                case QuabeRa.Utils.Enums.Editors.Price:
                    {
                        return PropertyEditorType.Price;
                    }

                case QuabeRa.Utils.Enums.Editors.Signature:
                    {
                        return PropertyEditorType.Sketcher;
                    }

                case QuabeRa.Utils.Enums.Editors.Speech:
                    {
                        return PropertyEditorType.Speech;
                    }

                case QuabeRa.Utils.Enums.Editors.Special:
                    {
                        return PropertyEditorType.Special;
                    }

                case QuabeRa.Utils.Enums.Editors.Text:
                    {
                        return PropertyEditorType.Text;
                    }

                case QuabeRa.Utils.Enums.Editors.Time:
                    {
                        return PropertyEditorType.Time;
                    }

                case QuabeRa.Utils.Enums.Editors.Unit:
                    {
                        return PropertyEditorType.Unit;
                    }

                case QuabeRa.Utils.Enums.Editors.Week:
                    {
                        return PropertyEditorType.Week;
                    }

                case QuabeRa.Utils.Enums.Editors.Year:
                    {
                        return PropertyEditorType.Year;
                    }

                default:
                    return PropertyEditorType.Text;
            }
        }
    }
}
