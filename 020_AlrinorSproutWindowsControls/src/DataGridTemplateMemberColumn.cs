/*
 * Shows one member of each grid row item through a data template. Display and edit cells are both
 * a ContentPresenter whose content is bound to MemberPath, so the template receives the member
 * value rather than the whole row item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Alrinor.Sprout.Utility;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls
  {
  public class DataGridTemplateMemberColumn : GridViewDataColumn
    {
    public static readonly DependencyProperty MemberPathProperty = DependencyProperty.Register("MemberPath", typeof(PropertyPath), typeof(DataGridTemplateMemberColumn));

    public PropertyPath MemberPath
      {
      get
        {
        return (PropertyPath)GetValue(MemberPathProperty);
        }

      set
        {
        SetValue(MemberPathProperty, value);
        }
      }

    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
      {
      return CreateTemplateElement(CellEditTemplate, CellEditTemplateSelector);
      }

    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
      {
      // The value is read here only to choose a fallback template; the shown content still comes
      // from the binding set up below.
      object value = MemberPath.Value(dataItem);

      // CellTemplate wins when set; otherwise a template is looked up from the member value.
      return CreateTemplateElement(CellTemplate ?? value.MoreDerivedTemplate().GetTypeTemplate(), CellTemplateSelector);
      }

    private FrameworkElement CreateTemplateElement(DataTemplate template, DataTemplateSelector selector)
      {
      ContentPresenter presenter = new ContentPresenter();
      presenter.ContentTemplate = template;
      presenter.ContentTemplateSelector = selector;

      // A binding without a source resolves against the presenter's inherited DataContext, so
      // MemberPath is applied to that item.
      Binding binding = new Binding();
      binding.Path = MemberPath;
      presenter.SetBinding(ContentPresenter.ContentProperty, binding);

      return presenter;
      }
    }
  }
