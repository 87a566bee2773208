/*
 * User control that loads its XAML-declared layout when constructed.
 */
using System.Windows.Controls;

namespace ProductList
{
  public partial class ProductDetail : UserControl
  {

    public ProductDetail()
    {
      InitializeComponent();
    }

  }
}
