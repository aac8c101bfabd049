/*
 * Base for diagram nodes drawn as a picture. It adds an image path and an image size to
 * NodeViewModel, each raising PropertyChanged only when the value actually changes. The
 * constructor sets the image to 50 by 50 and the text size to 11. The node itself keeps the 60 by
 * 80 size set by NodeViewModel's constructor, which runs first.
 */
namespace NetworkDesignTool.ViewModel
{
    
   public class ImageNodeViewModel : NodeViewModel
   {
       private string image;
       private double imageWidth;
       private double imageHeight;

       public ImageNodeViewModel()
        {
            ImageWidth = 50;
            ImageHeight = 50;
            TextSize = 11;
        }

       /// <summary>
       /// Holds a relative image path string; EncoderNodeViewModel, for example, switches it
       /// between its single and group pictures.
       /// </summary>
       public string Image
       {
           get
           {
               return this.image;
           }
           set
           {
               if (value != this.image)
               {
                   this.image = value;
                   this.OnPropertyChanged("Image");
               }
           }
       }

       public double ImageWidth
       {
           get
           {
               return this.imageWidth;
           }
           set
           {
               if (this.imageWidth != value)
               {
                   this.imageWidth = value;
                   this.OnPropertyChanged("ImageWidth");
               }
           }
       }

        public double ImageHeight
        {
            get
            {
                return this.imageHeight;
            }
            set
            {
                if (this.imageHeight != value)
                {
                    this.imageHeight = value;
                    this.OnPropertyChanged("ImageHeight");
                }
            }
        }
    }
}
