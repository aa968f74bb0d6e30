// Stand-in for the TKMP.NET mail library (TKMP.Writer namespace), which is not served.
// It has only the members that TALTEREL.Smtp calls and builds the message with MimeKit.
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace TKMP.Writer
{
    /// <summary>One part of a mail body.</summary>
    public interface IPart
    {
        MimeEntity ToMimeEntity();
    }

    /// <summary>A plain-text part (UTF-8).</summary>
    public class TextPart : IPart
    {
        private readonly string _text;

        public TextPart(string text)
        {
            _text = text;
        }

        public MimeEntity ToMimeEntity()
        {
            var part = new MimeKit.TextPart("plain");
            part.SetText("utf-8", _text ?? string.Empty);
            return part;
        }
    }

    /// <summary>A file attached under its own name (read when the mail is built).</summary>
    public class FilePart : IPart
    {
        private readonly string _path;

        public FilePart(string path)
        {
            _path = path;
        }

        public MimeEntity ToMimeEntity()
        {
            return new MimePart(MimeTypes.GetMimeType(_path))
            {
                Content = new MimeContent(new MemoryStream(File.ReadAllBytes(_path))),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = Path.GetFileName(_path),
            };
        }
    }

    /// <summary>A multipart/mixed body made of the given parts, in order.</summary>
    public class MultiPart : IPart
    {
        private readonly IPart[] _parts;

        public MultiPart(IPart[] parts)
        {
            _parts = parts;
        }

        public MimeEntity ToMimeEntity()
        {
            var multipart = new Multipart("mixed");
            foreach (var part in _parts)
            {
                multipart.Add(part.ToMimeEntity());
            }
            return multipart;
        }
    }

    /// <summary>Header list of a mail being written.</summary>
    public class HeaderCollection
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

        public void Add(string name, string value)
        {
            _items.Add(new KeyValuePair<string, string>(name, value));
        }

        internal IEnumerable<KeyValuePair<string, string>> Items
        {
            get { return _items; }
        }
    }

    /// <summary>A mail being written: envelope sender and recipients, headers and body.</summary>
    public class MailWriter
    {
        public MailWriter()
        {
            Headers = new HeaderCollection();
            ToAddressList = new List<string>();
        }

        public string FromAddress { get; set; }

        public HeaderCollection Headers { get; private set; }

        public List<string> ToAddressList { get; private set; }

        public IPart MainPart { get; set; }

        internal MimeMessage ToMimeMessage()
        {
            var message = new MimeMessage();
            // A new message already carries empty From, Subject and Date headers: a written header
            // takes the place of the one of that name.
            foreach (var header in Headers.Items)
            {
                message.Headers.Replace(header.Key, header.Value ?? string.Empty);
            }
            message.Body = MainPart != null ? MainPart.ToMimeEntity() : new MimeKit.TextPart("plain") { Text = string.Empty };
            return message;
        }
    }
}
