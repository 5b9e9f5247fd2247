// Stand-in for Unity's UnityEngine.Networking.IMultipartFormSection and its two sections (see README).
using System.Text;

namespace UnityEngine.Networking
{
    public interface IMultipartFormSection
    {
        string sectionName { get; }
        byte[] sectionData { get; }
        string fileName { get; }
        string contentType { get; }
    }

    public class MultipartFormDataSection : IMultipartFormSection
    {
        readonly string name;
        readonly byte[] data;
        readonly string type;

        /// <summary>
        /// Null or empty data is kept as given in this stub, while Unity's constructor throws an
        /// ArgumentException for a section with no body data.
        /// </summary>
        public MultipartFormDataSection(string name, byte[] data, string contentType)
        {
            this.name = name;
            this.data = data;
            type = contentType;
        }

        public MultipartFormDataSection(string name, string data) : this(name, Encoding.UTF8.GetBytes(data ?? ""), "text/plain; charset=utf-8") { }

        public MultipartFormDataSection(string data) : this(null, data) { }

        public string sectionName { get { return name; } }
        public byte[] sectionData { get { return data; } }
        public string fileName { get { return null; } }
        public string contentType { get { return type; } }
    }

    public class MultipartFormFileSection : IMultipartFormSection
    {
        readonly string name;
        readonly byte[] data;
        readonly string file;
        readonly string type;

        /// <summary>
        /// Data is not checked here either, where Unity throws for a file section with no body
        /// data.
        /// </summary>
        public MultipartFormFileSection(string name, byte[] data, string fileName, string contentType)
        {
            this.name = string.IsNullOrEmpty(name) ? "file" : name;
            this.data = data;
            file = string.IsNullOrEmpty(fileName) ? "file.dat" : fileName;
            type = string.IsNullOrEmpty(contentType) ? "application/octet-stream" : contentType;
        }

        public MultipartFormFileSection(string fileName, byte[] data) : this(null, data, fileName, null) { }

        public string sectionName { get { return name; } }
        public byte[] sectionData { get { return data; } }
        public string fileName { get { return file; } }
        public string contentType { get { return type; } }
    }
}
