// Stand-in for Telerik UI for WPF: the document model of Telerik.Windows.Documents.Model.
namespace Telerik.Windows.Documents.Model
{
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Windows;

    /// <summary>
    /// A document of sections, written out by the format providers and shown by RadRichTextBox.
    /// </summary>
    public class RadDocument
    {
        public static readonly SizeF MAX_DOCUMENT_SIZE;

        public Collection<Section> Sections { get; } = new Collection<Section>();

        public DocumentLayoutMode LayoutMode { get; set; }

        public SizeF DesiredSize { get; private set; }

        /// <summary>
        /// Takes all the size offered: pages are laid out by whoever writes or shows the document.
        /// </summary>
        public void Measure(SizeF availableSize)
        {
            this.DesiredSize = availableSize;
        }

        public void Arrange(RectangleF finalRect)
        {
        }
    }

    /// <summary>
    /// A part of the document that starts on a new page.
    /// </summary>
    public class Section
    {
        public Collection<Block> Blocks { get; } = new Collection<Block>();
    }

    /// <summary>
    /// A paragraph or a table.
    /// </summary>
    public abstract class Block
    {
    }

    public class Paragraph : Block
    {
        public Collection<Inline> Inlines { get; } = new Collection<Inline>();
    }

    /// <summary>
    /// A span or an image inside a paragraph.
    /// </summary>
    public abstract class Inline
    {
    }

    public class Span : Inline
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// An image kept as the bytes of its file; its size is in device-independent pixels.
    /// </summary>
    public class ImageInline : Inline
    {
        public ImageInline(Stream stream, Size size, string extension)
        {
            // The image is read from the start, also when it was just written to the stream.
            var data = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(data);
            this.Data = data.ToArray();
            this.Size = size;
            this.Extension = extension;
        }

        public byte[] Data { get; }

        public Size Size { get; }

        public string Extension { get; }
    }
}
