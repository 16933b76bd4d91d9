using uCP;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ColorPickerTests {
	static ColorPicker picker(){ return Stage.fresh().AddComponent<ColorPicker>(); }

	static T control<T>(ColorPicker picker) where T : Component, new(){
		return Program.child(picker.gameObject, typeof(T).Name).AddComponent<T>();
	}

	static void near(Color expected, Color actual){
		Assert.True(System.Math.Abs(expected.r - actual.r) + System.Math.Abs(expected.g - actual.g) + System.Math.Abs(expected.b - actual.b) + System.Math.Abs(expected.a - actual.a) < 1e-3f, expected + " != " + actual);
	}

	[Fact]
	public void alphaRectsFollowTheirAxisOfThePickedColour(){
		var colorPicker = picker();
		var saturation = control<AlphaRect>(colorPicker);
		saturation.Property = ColorAxis.Saturation;
		saturation.InverseValue = true;
		var blue = control<AlphaRect>(colorPicker);
		blue.Property = ColorAxis.Blue;
		colorPicker.color = new Color(0.8f, 0.6f, 0.2f, 1);
		Assert.All(saturation.colors, c => Assert.Equal(0.25f, c.a, 4));
		Assert.All(blue.colors, c => Assert.Equal(0.2f, c.a, 4));
	}

	[Fact]
	public void typedValuesSetThePickersChannelAndEveryFieldShowsItsChanges(){
		var colorPicker = picker();
		var red = control<ColorInputField>(colorPicker);
		var hue = control<ColorInputField>(colorPicker);
		hue.Property = ColorAxis.Hue;
		var alpha = control<ColorInputField>(colorPicker);
		alpha.Property = ColorAxis.Alpha;

		red.inputField.onEndEdit.Invoke("128");
		Assert.Equal(0.502f, colorPicker.color.r, 3);
		Assert.Equal("128", red.inputField.text);
		red.inputField.onEndEdit.Invoke("");
		Assert.Equal(0.502f, colorPicker.color.r, 3);
		red.inputField.onEndEdit.Invoke("300");
		Assert.Equal(1, colorPicker.color.r);
		alpha.inputField.onEndEdit.Invoke("51");
		Assert.Equal(0.2f, colorPicker.hsv.a, 4);

		hue.inputField.onEndEdit.Invoke("90");
		Assert.Equal(90 / 359f, colorPicker.hsv.h, 4);
		colorPicker.hsv = new HSV(0.25f, 1, 1, 1);
		colorPicker.UpdateUI();
		Assert.Equal(new[] { "128", "90", "255" }, new[] { red.inputField.text, hue.inputField.text, alpha.inputField.text });
	}

	[Fact]
	public void dropperReportsTheClickedPixelAtTheNextOnGuiAndGoes(){
		var colorPicker = picker();
		Screen.width = 4;
		Screen.height = 3;
		Screen.pixels[1 * 4 + 2] = new Color(0.2f, 0.4f, 0.6f, 0.5f);
		var dropper = new GameObject("Dropper").AddComponent<DropperGetColor>();
		dropper.OnGetColor = new DropperGetColor.GetColorEvent();
		dropper.OnGetColor.AddListener(c => colorPicker.color = c);
		dropper.gameObject.SendMessage("OnPointerClick", new PointerEventData { position = new Vector2(2, 1) });
		Assert.True(dropper);
		Engine.Frame(0.1f);
		near(new Color(0.2f, 0.4f, 0.6f, 1), colorPicker.color);
		Assert.False(dropper);
		Screen.width = 1920;
		Screen.height = 1080;
	}

	[Fact]
	public void dropperRaycasterRanksByItsPriority(){
		GraphicRaycaster raycaster = Stage.fresh().AddComponent<DropperGraphicRaycaster>();
		((DropperGraphicRaycaster)raycaster)._priority = 5;
		Assert.Equal(5, raycaster.sortOrderPriority);
	}

	[Theory]
	[InlineData(1, 0.5f, 0, 1 / 12f, 1, 1)]
	[InlineData(0.25f, 0.5f, 0, 1 / 4f, 1, 0.5f)]
	[InlineData(0, 0.5f, 1, 7 / 12f, 1, 1)]
	[InlineData(1, 0, 0.5f, 11 / 12f, 1, 1)]
	[InlineData(0.5f, 0.5f, 0.5f, 0, 0, 0.5f)]
	[InlineData(0, 0, 0, 0, 0, 0)]
	public void hsvConvertsBothWays(float r, float g, float b, float h, float s, float v){
		HSV hsv = new Color(r, g, b, 0.3f);
		Assert.Equal(new[] { h, s, v, 0.3f }, new[] { hsv.h, hsv.s, hsv.v, hsv.a }, (x, y) => System.Math.Abs(x - y) < 1e-4f);
		near(new Color(r, g, b, 0.3f), new HSV(h, s, v, 0.3f));
	}
}
