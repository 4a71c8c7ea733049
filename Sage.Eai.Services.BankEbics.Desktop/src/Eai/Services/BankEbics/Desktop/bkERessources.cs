/*
 * Component that holds an ImageList loaded from its resource stream, with two images given keys.
 * Both constructors run InitializeComponent. The container overload also registers the component,
 * so disposing the container disposes it. Dispose releases the inner container that owns the image
 * list, and ListImage exposes the list.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Drawing;

namespace Eai.Services.BankEbics.Desktop
{
  public class bkERessources : System.ComponentModel.Component
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList _imageList;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bkERessources));
      this._imageList = new System.Windows.Forms.ImageList(this.components);
      // 
      // _imageList
      // 
      this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
      this._imageList.TransparentColor = System.Drawing.Color.Transparent;
      this._imageList.Images.SetKeyName(0, "GRP_Banque.png");
      this._imageList.Images.SetKeyName(1, "BBanque.png");

    }
    #region Initialisation

    public bkERessources()
    {
      InitializeComponent();
    }
    public bkERessources(System.ComponentModel.IContainer container)
    {
      container.Add(this);

      InitializeComponent();
    }
    #endregion

    #region Proprietés

    public System.Windows.Forms.ImageList ListImage
    {
      get { return _imageList; }
    }
    #endregion
  }
}
