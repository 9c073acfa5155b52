using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml {
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public partial class AvaloniaResources {

        public static void PopulateStyles(IServiceProvider sp, Styles obj) {
            var resources = new ResourceDictionary();
            resources.Add("FitFontSize", 14d);
            resources.Add("FitOceanBlue", Color.FromUInt32(4278213773u));
            resources.Add("FitSkyBlue", Color.FromUInt32(4287418868u));
            resources.Add("FitLicoriceBlack", Color.FromUInt32(4278190080u));
            resources.Add("FitLeadBlack2", Color.FromUInt32(4281742902u));
            resources.Add("FitLeadBlack", Color.FromUInt32(4280690214u));
            resources.Add("FitMercuryGrey", Color.FromUInt32(4293848814u));
            resources.Add("FitSnowWhite", Color.FromUInt32(4294967295u));
            resources.Add("FitTealCrayon", Color.FromUInt32(4284473288u));
            resources.Add("FitBlueCrayon", Color.FromUInt32(4278228735u));
            resources.Add("FitPurpleCrayon", Color.FromUInt32(4286153214u));
            resources.Add("FitOrangeCrayon", Color.FromUInt32(4294939648u));
            resources.Add("FitPinkCrayon", Color.FromUInt32(4294936062u));
            resources.Add("FitRedCrayon", Color.FromUInt32(4294913937u));
            resources.Add("FitGreenCrayon", Color.FromUInt32(4278254225u));
            resources.Add("FitLimeCrayon", Color.FromUInt32(4292148090u));
            resources.Add("FitTanCrayon", Color.FromUInt32(4294956152u));
            resources.Add("FitPeachCrayon", Color.FromUInt32(4294934137u));
            resources.AddDeferred("FitOceanBlueBrush", _ => XamlClosure_2.Build_1(sp));
            resources.AddDeferred("FitSkyBlueBrush", _ => XamlClosure_2.Build_2(sp));
            resources.AddDeferred("FitLicoriceBlackBrush", _ => XamlClosure_2.Build_3(sp));
            resources.AddDeferred("FitLeadBlack2Brush", _ => XamlClosure_2.Build_4(sp));
            resources.AddDeferred("FitLeadBlackBrush", _ => XamlClosure_2.Build_5(sp));
            resources.AddDeferred("FitMercuryGreyBrush", _ => XamlClosure_2.Build_6(sp));
            resources.AddDeferred("FitSnowWhiteBrush", _ => XamlClosure_2.Build_7(sp));
            resources.AddDeferred("FitTealCrayonBrush", _ => XamlClosure_2.Build_8(sp));
            resources.AddDeferred("FitBlueCrayonBrush", _ => XamlClosure_2.Build_9(sp));
            resources.AddDeferred("FitPurpleCrayonBrush", _ => XamlClosure_2.Build_10(sp));
            resources.AddDeferred("FitOrangeCrayonBrush", _ => XamlClosure_2.Build_11(sp));
            resources.AddDeferred("FitPinkCrayonBrush", _ => XamlClosure_2.Build_12(sp));
            resources.AddDeferred("FitRedCrayonBrush", _ => XamlClosure_2.Build_13(sp));
            resources.AddDeferred("FitGreenCrayonBrush", _ => XamlClosure_2.Build_14(sp));
            resources.AddDeferred("FitLimeCrayonBrush", _ => XamlClosure_2.Build_15(sp));
            resources.AddDeferred("FitTanCrayonBrush", _ => XamlClosure_2.Build_16(sp));
            resources.AddDeferred("FitPeachCrayonBrush", _ => XamlClosure_2.Build_17(sp));
            resources.AddDeferred("ButtonBackground", _ => XamlClosure_2.Build_18(sp));
            resources.AddDeferred("ButtonForeground", _ => XamlClosure_2.Build_19(sp));
            resources.AddDeferred("ButtonBackgroundPointerOver", _ => XamlClosure_2.Build_20(sp));
            resources.AddDeferred("ButtonForegroundPointerOver", _ => XamlClosure_2.Build_21(sp));
            resources.AddDeferred("ButtonBorderBrushPointerOver", _ => XamlClosure_2.Build_22(sp));
            resources.AddDeferred("ButtonBackgroundPressed", _ => XamlClosure_2.Build_23(sp));
            resources.AddDeferred("ButtonForegroundPressed", _ => XamlClosure_2.Build_24(sp));
            resources.AddDeferred("ButtonBorderBrushPressed", _ => XamlClosure_2.Build_25(sp));
            resources.AddDeferred("ButtonBackgroundDisabled", _ => XamlClosure_2.Build_26(sp));
            resources.AddDeferred("ButtonForegroundDisabled", _ => XamlClosure_2.Build_27(sp));
            resources.AddDeferred("ButtonBorderBrush", _ => XamlClosure_2.Build_28(sp));
            resources.Add("SystemAccentColor", Color.FromUInt32(4286153214u));
            resources.Add("SystemAccentColorDark1", Color.FromUInt32(4285627134u));
            resources.Add("SystemAccentColorDark2", Color.FromUInt32(4284311550u));
            resources.Add("SystemAccentColorDark3", Color.FromUInt32(4282930430u));
            resources.Add("SystemAccentColorLight1", Color.FromUInt32(4288323838u));
            resources.Add("SystemAccentColorLight2", Color.FromUInt32(4289639423u));
            resources.Add("SystemAccentColorLight3", Color.FromUInt32(4290955007u));
            resources.AddDeferred("SystemAccentColorBrush", _ => XamlClosure_2.Build_29(sp));
            resources.AddDeferred("SystemControlBackgroundAltHighBrush", _ => XamlClosure_2.Build_30(sp));
            resources.Add("ButtonBorderThemeThickness", new Thickness(2d, 2d, 2d, 2d));
            resources.Add("ControlCornerRadius", new CornerRadius(5d, 5d, 5d, 5d));
            obj.Resources = resources;

            {
                var style = new Style {
                    Selector = Selectors.Class(Selectors.OfType(null, typeof(Separator)), "vertical")
                };
                style.Add(new Setter {
                    Property = Layoutable.HeightProperty,
                    Value = double.NaN
                });
                style.Add(new Setter {
                    Property = Layoutable.MarginProperty,
                    Value = new Thickness(8d, 0d, 8d, 0d)
                });
                style.Add(new Setter {
                    Property = Layoutable.MinHeightProperty,
                    Value = 0d
                });
                style.Add(new Setter {
                    Property = Layoutable.MinWidthProperty,
                    Value = 1d
                });
                style.Add(new Setter {
                    Property = Layoutable.WidthProperty,
                    Value = 1d
                });
                style.Add(new Setter {
                    Property = TemplatedControl.TemplateProperty,
                    Value = new ControlTemplate { Content = (Func<IServiceProvider?, object?>)(_ => XamlClosure_2.Build_31(sp)) }
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.OfType(null, typeof(CheckBox))
                };
                style.Add(new Setter {
                    Property = TemplatedControl.FontSizeProperty,
                    Value = new DynamicResourceExtension("FitFontSize")
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.OfType(null, typeof(Label))
                };
                style.Add(new Setter {
                    Property = TemplatedControl.FontSizeProperty,
                    Value = new DynamicResourceExtension("FitFontSize")
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.OfType(null, typeof(TextBox))
                };
                style.Add(new Setter {
                    Property = TemplatedControl.FontSizeProperty,
                    Value = new DynamicResourceExtension("FitFontSize")
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.OfType(null, typeof(TextBlock))
                };
                style.Add(new Setter {
                    Property = TextBlock.FontSizeProperty,
                    Value = new DynamicResourceExtension("FitFontSize")
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.OfType(null, typeof(Button))
                };
                style.Add(new Setter {
                    Property = TemplatedControl.PaddingProperty,
                    Value = new Thickness(10d, 10d, 10d, 10d)
                });
                style.Add(new Setter {
                    Property = Layoutable.MarginProperty,
                    Value = new Thickness(5d, 5d, 5d, 5d)
                });
                style.Add(new Setter {
                    Property = TemplatedControl.FontSizeProperty,
                    Value = new DynamicResourceExtension("FitFontSize")
                });
                style.Add(new Setter {
                    Property = TemplatedControl.BorderBrushProperty,
                    Value = resources["FitLicoriceBlack"]
                });
                style.Add(new Setter {
                    Property = Layoutable.HorizontalAlignmentProperty,
                    Value = HorizontalAlignment.Stretch
                });
                style.Add(new Setter {
                    Property = ContentControl.HorizontalContentAlignmentProperty,
                    Value = HorizontalAlignment.Center
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.Class(Selectors.OfType(null, typeof(Button)), "hyperlink")
                };
                style.Add(new Setter {
                    Property = TemplatedControl.TemplateProperty,
                    Value = new ControlTemplate { Content = (Func<IServiceProvider?, object?>)(_ => XamlClosure_2.Build_32(sp)) }
                });
                style.Add(new Setter {
                    Property = TemplatedControl.BackgroundProperty,
                    Value = new ImmutableSolidColorBrush(16777215u)
                });
                style.Add(new Setter {
                    Property = TemplatedControl.BorderThicknessProperty,
                    Value = new Thickness(0d, 0d, 0d, 0d)
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.Class(Selectors.OfType(null, typeof(Button)), "textonly")
                };
                style.Add(new Setter {
                    Property = TemplatedControl.TemplateProperty,
                    Value = new ControlTemplate { Content = (Func<IServiceProvider?, object?>)(_ => XamlClosure_2.Build_33(sp)) }
                });
                style.Add(new Setter {
                    Property = TemplatedControl.BackgroundProperty,
                    Value = new ImmutableSolidColorBrush(16777215u)
                });
                style.Add(new Setter {
                    Property = TemplatedControl.BorderThicknessProperty,
                    Value = new Thickness(0d, 0d, 0d, 0d)
                });
                obj.Add(style);
            }
            {
                var style = new Style {
                    Selector = Selectors.OfType(null, typeof(global::OxyPlot.Avalonia.PlotView))
                };
                style.Add(new Setter {
                    Property = TemplatedControl.BackgroundProperty,
                    Value = new ImmutableSolidColorBrush(16777215u)
                });
                obj.Add(style);
            }
        }
    }
}
