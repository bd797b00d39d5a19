/*
 * Mutable per-tag record kept in the form's taglist. Each property is a plain get/set over a
 * private field with no validation or change notification, so callers keep every consistency rule
 * themselves. Integer fields start at zero, and string and array fields start null. Readers must
 * therefore handle a null Epc, Comment, memory strings, passwords, ArrayText or Array.
 */
using System;

public class TAGLIST
{
    /// <summary>
    /// FinishEpcWrite replaces this with the new EPC after a confirmed rewrite.
    /// </summary>
    private string epc;
    public string Epc
    {
        set
        {
            this.epc = value;
        }
        get
        {
            return this.epc;
        }
    }
    private int maxcnt = 0;
	public int MaxCnt
	{
		set
		{
			this.maxcnt = value;
		}
		get
		{
			return this.maxcnt;
		}
	}
    private int cnt = 0;
    public int Cnt
    {
        set
        {
            this.cnt = value;
        }
        get
        {
            return this.cnt;
        }
    }
	private int rssi = 0;
	public int Rssi
	{
		set
		{
			this.rssi = value;
		}
		get
		{
			return this.rssi;
		}
	}
	private int phase = 0;
	public int Phase
	{
		set
		{
			this.phase = value;
		}
		get
		{
			return this.phase;
		}
	}
	private int seen = 0;
	public int Seen
	{
		set
		{
			this.seen = value;
		}
		get
		{
			return this.seen;
		}
	}
	private int unseen = 0;
	public int UnSeen
	{
		set
		{
			this.unseen = value;
		}
		get
		{
			return this.unseen;
		}
	}
	private int listviewid = 0;
	public int listViewID
	{
		set
		{
			this.listviewid = value;
		}
		get
		{
			return this.listviewid;
		}
	}
	/// <summary>
	/// FinishEpcWrite locates the entry to rewrite by comparing this value with the selected list
	/// item ID, and it stops at the first match.
	/// </summary>
	private int regfilter = 0;
	public int RegFilter
	{
		set
		{
			this.regfilter = value;
		}
		get
		{
			return this.regfilter;
		}
	}
	private string comment;
	public string Comment
	{
		set
		{
			this.comment = value;
		}
		get
		{
			return this.comment;
		}
	}
	private string usermemory;
	public string UserMemory
	{
		set
		{
			this.usermemory = value;
		}
		get
		{
			return this.usermemory;
		}
	}
	private string tid;
	public string TID
	{
		set
		{
			this.tid = value;
		}
		get
		{
			return this.tid;
		}
	}
	private string apassword;
	public string APassword
	{
		set
		{
			this.apassword = value;
		}
		get
		{
			return this.apassword;
		}
	}
	private string kpassword;
	public string KPassword
	{
		set
		{
			this.kpassword = value;
		}
		get
		{
			return this.kpassword;
		}
	}
	private int antenna = 0;
	public int Antenna
	{
		set
		{
			this.antenna = value;
		}
		get
		{
			return this.antenna;
		}
	}
	private int channel = 0;
	public int Channel
	{
		set
		{
			this.channel = value;
		}
		get
		{
			return this.channel;
		}
	}
	/// <summary>
	/// The getter returns the stored array reference itself, so element changes made through it
	/// alter this record.
	/// </summary>
	private int[] array;
	public int[] Array
	{
		set
		{
			this.array = value;
		}
		get
		{
			return this.array;
		}
	}
	private string arraytext;
	public string ArrayText
	{
		set
		{
			this.arraytext = value;
		}
		get
		{
			return this.arraytext;
		}
	}
	private int status_ = 0;
	public int Status
	{
		set
		{
			this.status_ = value;
		}
		get
		{
			return this.status_;
		}
	}
	private int statuskeepcnt_ = 0;
	public int StatusKeepCnt
	{
		set
		{
			this.statuskeepcnt_ = value;
		}
		get
		{
			return this.statuskeepcnt_;
		}
	}
	private string lastevent_;
	public string LastEvent
	{
		set
		{
			this.lastevent_ = value;
		}
		get
		{
			return this.lastevent_;
		}
	}
};
