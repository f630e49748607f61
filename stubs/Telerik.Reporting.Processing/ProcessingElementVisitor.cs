// Stand-in for the reporting engine's visitor of the processed element tree (Telerik.Reporting.Processing.ProcessingElementVisitor); plain form, only the members the paging and
// rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public abstract class ProcessingElementVisitor
    {
        /// <summary>
        /// Calls the overload for the element's own type; elements of other types go to VisitExtension.
        /// </summary>
        public void Visit(VisualElement element)
        {
            if (element is Report)
            {
                this.Visit((Report)element);
            }
            else if (element is DetailSection)
            {
                this.Visit((DetailSection)element);
            }
            else if (element is GroupSection)
            {
                this.Visit((GroupSection)element);
            }
            else if (element is ReportSection)
            {
                this.Visit((ReportSection)element);
            }
            else if (element is PageSection)
            {
                this.Visit((PageSection)element);
            }
            else if (element is Group)
            {
                this.Visit((Group)element);
            }
            else if (element is HtmlTextElement)
            {
                this.Visit((HtmlTextElement)element);
            }
            else if (element is HtmlElement)
            {
                this.Visit((HtmlElement)element);
            }
            else if (element is HtmlTextBox)
            {
                this.Visit((HtmlTextBox)element);
            }
            else if (element is CheckBox)
            {
                this.Visit((CheckBox)element);
            }
            else if (element is TextBox)
            {
                this.Visit((TextBox)element);
            }
            else if (element is Panel)
            {
                this.Visit((Panel)element);
            }
            else if (element is SubReport)
            {
                this.Visit((SubReport)element);
            }
            else if (element is Barcode)
            {
                this.Visit((Barcode)element);
            }
            else if (element is Shape)
            {
                this.Visit((Shape)element);
            }
            else if (element is TextLine)
            {
                this.Visit((TextLine)element);
            }
            else if (element is Table)
            {
                this.Visit((Table)element);
            }
            else if (element is Chart)
            {
                this.Visit((Chart)element);
            }
            else if (element is PictureBox)
            {
                this.Visit((PictureBox)element);
            }
            else if (element is LayoutElement)
            {
                this.VisitExtension((LayoutElement)element);
            }
        }

        protected internal virtual void VisitExtension(LayoutElement element)
        {
        }

        protected internal virtual void Visit(TextBox textBox)
        {
        }

        protected internal virtual void Visit(Report report)
        {
        }

        protected internal virtual void Visit(DetailSection detailSection)
        {
        }

        protected internal virtual void Visit(Group group)
        {
        }

        protected internal virtual void Visit(GroupSection groupSection)
        {
        }

        protected internal virtual void Visit(HtmlElement htmlElement)
        {
        }

        protected internal virtual void Visit(HtmlTextElement htmlTextElement)
        {
        }

        protected internal virtual void Visit(HtmlTextBox htmlTextBox)
        {
        }

        protected internal virtual void Visit(PageSection pageSection)
        {
        }

        protected internal virtual void Visit(Panel panel)
        {
        }

        protected internal virtual void Visit(ReportSection reportSection)
        {
        }

        protected internal virtual void Visit(SubReport subReport)
        {
        }

        protected internal virtual void Visit(Barcode barcode)
        {
        }

        protected internal virtual void Visit(Shape shape)
        {
        }

        protected internal virtual void Visit(TextLine textLine)
        {
        }

        protected internal virtual void Visit(Table table)
        {
        }

        protected internal virtual void Visit(Chart chart)
        {
        }

        protected internal virtual void Visit(CheckBox checkBox)
        {
        }

        protected internal virtual void Visit(PictureBox pictureBox)
        {
        }
    }
}
