/*
 * Loads categories and products from a SOAP service that returns XML strings, parses them with
 * LINQ to XML and binds the results to a category picker and a product grid. The constructor
 * builds one client, pointing it at the "endpoint" application parameter when present, and starts
 * both requests. Each category choice builds a fresh client and asks for that category's products.
 * `productsClient` is shared between these paths so that only the latest products reply is shown.
 * Clicking a product image fills and animates a detail panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using ProductList.CMSWebServices;

namespace ProductList
{
  public class SKUInfo
  {

    /// <summary>
    /// Largest side sizes sent as a `maxsidesize` query value; a path "/img/a.jpg" yields
    /// "/img/a.jpg?maxsidesize=75" for the preview.
    /// </summary>
    private const int IMAGE_PREVIEW = 75;
    private const int IMAGE_DETAIL = 200;

    private string skuName;
    private string skuPrice;
    private string skuDescription;
    private string skuImagePath;

    public string SKUName {
      get { return skuName; }
      set { skuName = value; }
    }

    public string SKUPrice {
      get { return skuPrice; }
      set { skuPrice = value; }
    }

    public string SKUDescription {
      get { return skuDescription; }
      set { skuDescription = value; }
    }

    public string SKUImagePath {
      get { return skuImagePath;  }
      set { skuImagePath = value; }
    }

    /// <summary>
    /// With a null `SKUImagePath` the concatenation still succeeds and yields just
    /// "?maxsidesize=75".
    /// </summary>
    public string SKUPreviewImage { 
      get {
        return SKUImagePath + "?maxsidesize=" + IMAGE_PREVIEW;
      }
    }

    public string SKUDetailImage
    {
      get
      {
        return SKUImagePath + "?maxsidesize=" + IMAGE_DETAIL;
      }
    }

  }


  /// <summary>
  /// `CategoryPath` is the argument sent to `GetProductsAsync` when the category is picked.
  /// </summary>
  public class CategoryInfo
  {

    private string categoryName;
    private string categoryPath;

    public string CategoryName {
      get { return categoryName; }
      set { categoryName = value; }
    }

    public string CategoryPath {
      get { return categoryPath; }
      set { categoryPath = value; }
    }

  }


  public partial class Page : UserControl
  {

    private IDictionary<string, string> appParameters = null;

    // The client of the latest products request; replies of earlier requests are ignored.
    private ProductListSoapClient productsClient = null;

    /// <summary>
    /// `parameters` must not be null, since `ContainsKey` is called on it here and on every
    /// category change.
    /// </summary>
    public Page(IDictionary<string, string> parameters)
    {
      appParameters = parameters;
      InitializeComponent();
      
      ProductListSoapClient client = new ProductListSoapClient();
      if (appParameters.ContainsKey("endpoint"))
      {
        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(appParameters["endpoint"]);
      }
      productsClient = client;
      client.GetProductsAsync("");
      client.GetProductsCompleted += new EventHandler<GetProductsCompletedEventArgs>(client_GetProductsCompleted);
      client.GetCategoriesAsync();
      client.GetCategoriesCompleted += new EventHandler<GetCategoriesCompletedEventArgs>(client_GetCategoriesCompleted);

    }

    void client_GetCategoriesCompleted(object sender, GetCategoriesCompletedEventArgs e)
    {
      // On a failed call the picker stays empty and the error is shown.
      if (e.Error == null)
      {
        FillCategories(e.Result);
      }
      else
      {
        MessageBox.Show(e.Error.Message);
      }
    }



    void client_GetProductsCompleted(object sender, GetProductsCompletedEventArgs e)
    {
      // Comparing by reference drops replies from clients replaced by a later selection.
      if (sender != productsClient) {
        return;
      }
      if (e.Error == null) {
        DisplayProducts(e.Result);
      } else {
        MessageBox.Show(e.Error.Message);
      }
    }

    /// <summary>
    /// The explicit string casts turn a missing child element into null rather than throwing.
    /// </summary>
    void FillCategories(string xml)
    {
      // Malformed XML makes `Parse` throw, and nothing here catches it.
      XDocument document = XDocument.Parse(xml);
      var categories =
        from category in document.Descendants("Category")
        select new CategoryInfo
        {
          CategoryName = (string)category.Element("CategoryName"),
          CategoryPath = (string)category.Element("CategoryPath")
        };
      // A synthetic first entry with an empty path, the same path the constructor's first products
      // request uses.
      CategoryInfo selectAll = new CategoryInfo();
      selectAll.CategoryName = "(all)";
      selectAll.CategoryPath = "";
      drpCategories.Items.Add(selectAll);
      foreach (CategoryInfo category in categories.ToList())
      {
        drpCategories.Items.Add(category);
      }

      drpCategories.SelectedIndex = 0;
    }

    void DisplayProducts(string xml)
    {
      XDocument document = XDocument.Parse(xml);
      var products =
        from product in document.Descendants("Product")
        select new SKUInfo
        {
          SKUName = (string)product.Element("SKUName"),
          SKUPrice = (string)product.Element("SKUPrice"),
          SKUDescription = (string)product.Element("SKUDescription"),
          SKUImagePath = (string)product.Element("SKUImagePath")
        };
      // The query is deferred, so each enumeration by the grid re-runs the projection and creates
      // new `SKUInfo` objects.
      grid.ItemsSource = products;
      // Clears any selection left over from the previous product list.
      grid.SelectedIndex = -1;
    }

    private void drpCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ProductListSoapClient client = new ProductListSoapClient();
      if (appParameters.ContainsKey("endpoint"))
      {
        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(appParameters["endpoint"]);
      }
      // Each selection creates its own client, so replies can arrive out of order; only the reply
      // to the latest choice is shown.
      productsClient = client;
      // With nothing selected, `SelectedItem` is null and reading `CategoryPath` throws.
      client.GetProductsAsync(((CategoryInfo)drpCategories.SelectedItem).CategoryPath);
      client.GetProductsCompleted += new EventHandler<GetProductsCompletedEventArgs>(client_GetProductsCompleted);
    }

    private void ImageBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // The detail panel shows whatever data context the clicked border carries, so its bindings
      // must match that item's properties.
      detail.DataContext = ((Border)sender).DataContext;
      detail.Visibility = Visibility.Visible;
      detailAnimation.Begin();
    }

    private void ImageBorder_MouseEnter(object sender, MouseEventArgs e)
    {
      ((FrameworkElement)sender).Cursor = Cursors.Hand;
    }

  }
}
