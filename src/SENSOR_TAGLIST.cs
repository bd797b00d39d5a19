/// <summary>
/// Mutable record that pairs a tag EPC string with four integer sensor readings, each a plain
/// get/set property over a field that starts at zero, while Epc starts null.
/// </summary>
public class SENSOR_TAGLIST
{
	private string Epc_;
	public string Epc
	{
		set
		{
			this.Epc_ = value;
		}

		get
		{
			return this.Epc_;
		}
	}
	private int temp_ = 0;
	public int Temperature
	{
		set
		{
			this.temp_ = value;
		}
		get
		{
			return this.temp_;
		}
	}
	private int humid_ = 0;
	public int humid
	{
		set
		{
			this.humid_ = value;
		}
		get
		{
			return this.humid_;
		}
	}
	private int pres_ = 0;
	public int Pressure
	{
		set
		{
			this.pres_ = value;
		}
		get
		{
			return this.pres_;
		}
	}
	private int ill_ = 0;
	public int Illuminance
	{
		set
		{
			this.ill_ = value;
		}
		get
		{
			return this.ill_;
		}
	}
};
