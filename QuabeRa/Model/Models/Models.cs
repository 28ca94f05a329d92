using System.Collections.Generic;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Model.Interfaces;
using QuabeRa.Model.Visuals;

namespace QuabeRa.Model.Models
{
    /// <summary>A field as the designer shows it; EditorId is the FormPropertyObject's Id.</summary>
    public class EditorModel
    {
        public string Editor { get; set; }
        public string Name { get; set; }
        public string EditorId { get; set; }
    }

    public class FormModel : IFormModel
    {
        public List<EditorModel> Items { get; } = new List<EditorModel>();

        public void AddItem(EditorModel item)
        {
            Items.Add(item);
        }
    }

    /// <summary>A relation line between two form boxes.</summary>
    public class RelationModel
    {
        public FormShape Parent { get; set; }
        public FormShape Child { get; set; }
        public FormRelationObject Relation { get; set; }
    }
}
