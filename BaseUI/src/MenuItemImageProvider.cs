/*
 * Owner-draws classic WinForms menu items so they can show an icon or check box, a caption and
 * shortcut text in aligned columns. SetOwnerDrawFlag switches items to owner draw and hooks
 * OnMeasureItem and OnDrawItem. SetMenuItemImage records an image per item and turns on owner draw
 * for that item if it is not on yet. The _images dictionary and the _owner_drawn list are the
 * shared state. WinForms asks for each owner-drawn item's size through MeasureItem and then paints
 * it through DrawItem, where the private Draw helpers fill the background and render each column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI {
    namespace Menu {
        // ***************************************************************************
        // * MenuItemImageProvider
        // ***************************************************************************
        public class MenuItemImageProvider {
            // ***************************************************************************
            // Member variables
            // ***************************************************************************

            static int IMAGE_WIDTH  = SystemInformation.SmallIconSize.Width;
            static int IMAGE_HEIGHT = SystemInformation.SmallIconSize.Height;
            /// <summary>
            /// IMAGE_SPACE is the gap in pixels between the icon column and the caption.
            /// </summary>
            static int IMAGE_SPACE  = 10;
            /// <summary>
            /// FONT_HEIGHT is captured once at type initialization, whereas OnMeasureItem reads
            /// SystemInformation.MenuFont.Height directly.
            /// </summary>
            static int FONT_HEIGHT  = SystemInformation.MenuFont.Height;
            static int SHORTCUT_SPACE = 10;
            static int SEPARATOR_HEIGHT = 8;
            static int BORDER_HALF_SPACE = 2;
            /// <summary>
            /// BORDER_SPACE is the total padding added to an item's width and height, with
            /// BORDER_HALF_SPACE on each side. With the values here that is 2 per side and 4 in
            /// all.
            /// </summary>
            static int BORDER_SPACE = 2 * BORDER_HALF_SPACE;

            /// <summary>
            /// _images maps an item to its icon, and an item missing from the map is drawn without
            /// one. _owner_drawn records the items whose handlers are already attached.
            /// </summary>
            Dictionary<MenuItem, Image> _images;
            List<MenuItem> _owner_drawn;


            // ***************************************************************************
            // Construction
            // ***************************************************************************

            // *************************************************
            // * MenuItemImageProvider
            // *************************************************
            public MenuItemImageProvider () {
                _images = new Dictionary<MenuItem, Image>();
                _owner_drawn = new List<MenuItem>();
            }


            // ***************************************************************************
            // Public methods
            // ***************************************************************************

            // *************************************************
            // * SetOwnerDrawFlag
            // *************************************************
            public void SetOwnerDrawFlag (System.Windows.Forms.Menu.MenuItemCollection menu_items, bool recursive) {
                // This walks one level of the collection. Descent into submenus happens in the
                // per-item overload when recursive is true.
                foreach (MenuItem menu_item in menu_items) {
                    SetOwnerDrawFlag(menu_item, recursive);
                }
            } // SetOwnerDrawFlag


            // *************************************************
            // * SetOwnerDrawFlag
            // *************************************************
            public void SetOwnerDrawFlag (MenuItem menu_item, bool recursive) {
                // The membership check keeps MeasureItem and DrawItem from being hooked twice for
                // the same item, which would make every handler run twice per measure and paint.
                if (! _owner_drawn.Contains(menu_item)) {
                    _owner_drawn.Add(menu_item);
                    // Setting OwnerDraw makes WinForms raise MeasureItem and DrawItem for the item
                    // instead of drawing it itself.
                    menu_item.OwnerDraw = true;

                    menu_item.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureItem);
                    menu_item.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
                }

                // Recursion continues even for items already in the list, so a repeated call with
                // recursive true still reaches submenu items added later.
                if (recursive) {
                    SetOwnerDrawFlag(menu_item.MenuItems, recursive);
                }
            } // SetOwnerDrawFlag


            // *************************************************
            // * SetMenuItemImage
            // *************************************************
            public void SetMenuItemImage (MenuItem menu_item, Image image) {
                // A null item is ignored.
                if (menu_item == null) {
                    return;
                }
                else if (_images.ContainsKey(menu_item) == true) {
                    // Replacing an image keeps the existing owner-draw setup. Passing null removes
                    // the entry, and the item stays owner drawn with an empty icon column.
                    if (image != null) {
                        _images[menu_item] = image;
                    }
                    else {
                        _images.Remove(menu_item);
                    }
                }
                else if (image != null) {
                    // On the first image for an item, owner draw is enabled for that item only,
                    // not for its children. A null image for an item without an entry changes
                    // nothing.
                    _images.Add(menu_item, image);
                    if (! _owner_drawn.Contains(menu_item)) {
                        SetOwnerDrawFlag(menu_item, false);
                    }
                }
            } // SetMenuItemImage


            // *************************************************
            // * GetMenuItemImage
            // *************************************************
            public Image GetMenuItemImage (MenuItem menu_item) {
                // The result is null both for a null item and for an item without an image, so
                // callers cannot tell these two cases apart.
                if (menu_item == null) {
                    return null;
                }

                Image image;

                if (_images.TryGetValue(menu_item, out image) == true) {
                    return image;
                }

                return null;
            } // GetMenuItemImage


            // ***************************************************************************
            // Private methods
            // ***************************************************************************

            // *************************************************
            // * HasShortcut
            // *************************************************
            private bool HasShortcut (MenuItem menu_item) {
                // This is true only when the item both shows shortcuts and has one. For example,
                // ShowShortcut false combined with Shortcut.CtrlS gives false.
                return ! (menu_item.ShowShortcut == false || menu_item.Shortcut == Shortcut.None);
            } // HasShortcut


            // *************************************************
            // * GetShortcutText
            // *************************************************
            private string GetShortcutText (MenuItem menu_item) {
                if (HasShortcut(menu_item) == false) {
                    return "";
                }

                // Shortcut values share their numbering with Keys, so after the cast the Keys type
                // converter can produce the display text.
                Keys keys = (Keys)(menu_item.Shortcut);
                // The text begins with a tab character. For Ctrl+S the converter yields "Ctrl+S",
                // so the result is a tab followed by that text.
                string str = System.Convert.ToChar(Keys.Tab) + System.ComponentModel.TypeDescriptor.GetConverter(keys.GetType()).ConvertToString(keys);

                return str;
            } // GetShortcutText


            // *************************************************
            // * IsTopLevel
            // *************************************************
            private bool IsTopLevel (MenuItem menu_item) {
                // Items in a main menu bar are measured by the icon column and text width, with no
                // room for the shortcut column.
                return menu_item.Parent is MainMenu;
            } // IsTopLevel


            // *************************************************
            // * IsSeparator
            // *************************************************
            private bool IsSeparator (MenuItem menu_item) {
                // Only a caption of exactly one hyphen counts as a separator, which matches what
                // ContextMenu.AddSeparator creates.
                return menu_item.Text == "-";
            } // IsSeparator




            // *************************************************
            // * DrawBackground
            // *************************************************
            private void DrawBackground (Graphics g, Rectangle bounds, bool selected) {
                // Selected items are filled with the highlight color and the method returns early;
                // other items get the normal menu background. This fill runs before anything else
                // is drawn.
                if (selected) {
                    g.FillRectangle(SystemBrushes.Highlight, bounds);
                    return;
                }

                g.FillRectangle(SystemBrushes.Menu, bounds);
            } // DrawBackground


            // *************************************************
            // * DrawSeparator
            // *************************************************
            private void DrawSeparator (Graphics g, Rectangle bounds) {
                // The line starts after the icon column and its gap, measured from x zero, and
                // runs across the vertical middle of the item. With 16-pixel icons the start is
                // 26, a bounds 100 wide gives an end of 126, and an 8-high separator puts y at Top
                // + 4.
                int start = SystemInformation.SmallIconSize.Width + IMAGE_SPACE;
                int end   = start + bounds.Width;
                int y     = bounds.Top + bounds.Height / 2;

                g.DrawLine(SystemPens.ControlDark, start, y, end, y);
            } // DrawSeparator


            // *************************************************
            // * DrawImage
            // *************************************************
            private void DrawImage (Graphics g, Rectangle bounds, MenuItem menu_item) {
                Image image;

                // TryGetValue leaves image null when the item has no entry, and the check that
                // follows relies on that.
                _images.TryGetValue(menu_item, out image);

                if (image == null) {
                    return;
                }

                int x = bounds.Left + BORDER_HALF_SPACE;
                // This centers the icon vertically. For example, an item 20 high with a 16-pixel
                // icon gives y = Top + 2.
                int y = bounds.Top + (bounds.Height - IMAGE_HEIGHT) / 2;

                if (menu_item.Enabled == true) {
                    g.DrawImage(image, x, y, IMAGE_WIDTH, IMAGE_HEIGHT);
                }
                else {
                    // Disabled items get a grayed version of the image, drawn against the menu
                    // background color.
                    ControlPaint.DrawImageDisabled(g, image, x, y, SystemColors.Menu);
                }
            } // DrawImage


            // *************************************************
            // * DrawCheckBox
            // *************************************************
            private void DrawCheckBox (Graphics g, Rectangle bounds, MenuItem menu_item) {
                // The flags are combined, so a checked, disabled item is drawn as Flat | Checked |
                // Inactive.
                ButtonState state = ButtonState.Flat;

                if (menu_item.Checked == true) {
                    state |= ButtonState.Checked;
                }

                if (menu_item.Enabled == false) {
                    state |= ButtonState.Inactive;
                }

                int x = bounds.Left + BORDER_HALF_SPACE;
                int y = bounds.Top + (bounds.Height - IMAGE_HEIGHT) / 2;

                // The check box takes the same slot as the icon, which is why OnDrawItem draws one
                // or the other.
                ControlPaint.DrawCheckBox(g, x, y, IMAGE_WIDTH, IMAGE_HEIGHT, state);
            } // DrawCheckBox


            // *************************************************
            // * DrawText
            // *************************************************
            private void DrawText (Graphics g, Rectangle bounds, MenuItem menu_item, bool selected) {
                // Disabled takes precedence over selected, so a disabled item under the mouse
                // still uses gray text.
                Brush brush = SystemBrushes.MenuText;

                if (menu_item.Enabled == false) {
                    brush = SystemBrushes.GrayText;
                }
                else if (selected) {
                    brush = SystemBrushes.HighlightText;
                }

                StringFormat format = new StringFormat();
                // Show renders an ampersand mnemonic as an underlined letter instead of a literal
                // &.
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                // The text starts after the icon column and its gap, matching the width
                // OnMeasureItem reserves. Its vertical offset reuses the icon height.
                int x = bounds.Left + IMAGE_WIDTH + IMAGE_SPACE;
                int y = bounds.Top + (bounds.Height - IMAGE_HEIGHT) / 2;

                g.DrawString(menu_item.Text, SystemInformation.MenuFont, brush, new Point(x, y), format);
            } // DrawText


            // *************************************************
            // * DrawShortcut
            // *************************************************
            private void DrawShortcut (Graphics g, Rectangle bounds, MenuItem menu_item, bool selected) {
                Brush brush = SystemBrushes.MenuText;

                if (menu_item.Enabled == false) {
                    brush = SystemBrushes.GrayText;
                }
                else if (selected) {
                    brush = SystemBrushes.HighlightText;
                }

                StringFormat format = new StringFormat();
                // With right-to-left direction, the point passed to DrawString marks the right end
                // of the text, so the shortcut ends BORDER_HALF_SPACE in from the item's width.
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                string text = GetShortcutText(menu_item);

                float shortcut_width = g.MeasureString(text, SystemInformation.MenuFont, 1024, format).Width;

                int x = bounds.Width - BORDER_HALF_SPACE;
                // Unlike DrawText, this centers vertically using the menu font height.
                int y = bounds.Top + (bounds.Height - SystemInformation.MenuFont.Height) / 2;

                g.DrawString(text, SystemInformation.MenuFont, brush, new PointF(x, y), format);
            } // DrawShortcut


            // *************************************************
            // * DrawExtender
            // *************************************************
            private void DrawExtender (Graphics g, Rectangle bounds) {
                int x = bounds.Left + bounds.Width - IMAGE_WIDTH;
                int y = bounds.Top + (bounds.Height - IMAGE_HEIGHT) / 2;

                Point[] points = new Point[3];
                
                points[0] = new Point(x + 6, y + 4);
                points[1] = new Point(x + 6, y + 10);
                points[2] = new Point(x + 9, y + 7);
            } // DrawExtender


            // *************************************************
            // * OnMeasureItem
            // *************************************************
            private void OnMeasureItem (object sender, System.Windows.Forms.MeasureItemEventArgs e) {
                // The sender is the item whose handler SetOwnerDrawFlag attached.
                MenuItem menu_item = (MenuItem)sender;

                StringFormat format = new StringFormat();
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                SizeF size = e.Graphics.MeasureString(menu_item.Text, SystemInformation.MenuFont, 1024, format);
                // The shortcut text includes its leading tab, and it is empty for items without a
                // shortcut.
                SizeF shortcut_size = e.Graphics.MeasureString(GetShortcutText(menu_item), SystemInformation.MenuFont, 1024, format);

                if (IsTopLevel(menu_item) == true) {
                    e.ItemWidth = IMAGE_WIDTH + IMAGE_SPACE + (int)size.Width;
                }
                else {
                    // For a submenu item with 16-pixel icons, a caption 60 wide and a shortcut 40
                    // wide, the width is 16 + 10 + 60 + 10 + 40 + 4 = 140.
                    e.ItemWidth = SystemInformation.SmallIconSize.Width + IMAGE_SPACE + (int)size.Width + SHORTCUT_SPACE + (int)shortcut_size.Width + BORDER_SPACE;
                }

                // Separators are always 8 high. Other items take the larger of the menu font
                // height and the small icon height, plus BORDER_SPACE; for example, a 15-pixel
                // font with 16-pixel icons gives 20.
                if (IsSeparator(menu_item) == true) {
                    e.ItemHeight = SEPARATOR_HEIGHT;
                }
                else if (SystemInformation.MenuFont.Height > SystemInformation.SmallIconSize.Height) {
                    e.ItemHeight = SystemInformation.MenuFont.Height + BORDER_SPACE;
                }
                else {
                    e.ItemHeight = SystemInformation.SmallIconSize.Height + BORDER_SPACE;
                }
            } // OnMeasureItem


            // *************************************************
            // * OnDrawItem
            // *************************************************
            private void OnDrawItem (object sender, System.Windows.Forms.DrawItemEventArgs e) {
                MenuItem menu_item = (MenuItem)sender;
                // Only the Selected flag is read from the draw state, while the enabled and
                // checked states come from the item itself.
                bool selected = (e.State & DrawItemState.Selected) != 0;

                DrawBackground(e.Graphics, e.Bounds, selected);

                if (IsSeparator(menu_item) == true) {
                    DrawSeparator(e.Graphics, e.Bounds);
                }
                else {
                    // A checked item shows a check box in place of its icon, so any image set for
                    // it is hidden while it stays checked.
                    if (menu_item.Checked == true) {
                        DrawCheckBox(e.Graphics, e.Bounds, menu_item);
                    }
                    else {
                        DrawImage(e.Graphics, e.Bounds, menu_item);
                    }

                    DrawText(e.Graphics, e.Bounds, menu_item, selected);

                    // The shortcut is drawn only when HasShortcut holds, so the empty text from
                    // GetShortcutText is never passed to DrawString.
                    if (HasShortcut(menu_item) == true) {
                        DrawShortcut(e.Graphics, e.Bounds, menu_item, selected);
                    }

                    if (menu_item.IsParent) {
                        DrawExtender(e.Graphics, e.Bounds);
                    }
                }
            } // OnDrawItem
        } // MenuItemImageProvider
    }

}
