/*
 * A static picture on a form holds an Image together with a URL string. Each is set and tracked on
 * its own.
 */
using System.Drawing;
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    public class StaticImageObject : BusinessObjectBase
    {
        public StaticImageObject(Session session) : base(session) { }

        private Image image;
        public Image Image { get { return image; } set { SetPropertyValue(nameof(Image), ref image, value); } }

        private string url;
        public string URL { get { return url; } set { SetPropertyValue(nameof(URL), ref url, value); } }
    }
}
