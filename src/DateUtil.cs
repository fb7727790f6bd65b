/*
 * Converts between DateTime values and second counts measured from a local-time 1970 origin, and
 * formats second counts or TimeSpans as clock strings or as day/hour/minute text. Both converters
 * measure from StartTime, so each undoes the other.
 */
using System;

public class DateUtil
{
	public const uint HourSec = 3600;

	public const uint MinSec = 60;

	public const uint Day = 86400;

	/// <summary>
	/// Evaluated once, when the class is first used. Every conversion below counts seconds from
	/// this value.
	/// </summary>
	public static DateTime StartTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

	public static DateTime ConvertIntDateTime(double d)
	{
		DateTime result = StartTime.AddSeconds(d);
		return result;
	}

	public static double ConvertDateTimeInt(DateTime time)
	{
		double result = 0.0;
		result = (time - StartTime).TotalSeconds;
		return result;
	}

	public static DateTime zeroTime
	{
		get
		{
			return ConvertIntDateTime(0.0);
		}
	}

	/// <summary>
	/// Reads the TimeSpan's component fields, so larger units are dropped rather than folded in: 1h
	/// 5m 3s with len 2 gives "05:03". len 1 leaves a trailing colon, and any len outside 1 to 3
	/// returns an empty string.
	/// </summary>
	public static string getTimeSpanStr(TimeSpan ts, int len = 2)
	{
		if (len == 1)
		{
			return string.Format("{0:00}:", ts.Seconds);
		}
		if (len == 2)
		{
			return string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
		}
		if (len == 3)
		{
			return string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
		}
		return string.Empty;
	}

	/// <summary>
	/// Works from a total second count, so the top unit is not wrapped: 3725 gives "62:05" with len
	/// 2 and "01:02:05" with len 3.
	/// </summary>
	public static string getTimeSpanStr(int secend, int len = 2)
	{
		if (len == 1)
		{
			return string.Format("{0:00}:", secend);
		}
		if (len == 2)
		{
			return string.Format("{0:00}:{1:00}", secend / 60, secend % 60);
		}
		if (len == 3)
		{
			return string.Format("{0:00}:{1:00}:{2:00}", secend / 3600, secend % 3600 / 60, secend % 60);
		}
		return string.Empty;
	}

	/// <summary>
	/// Seconds are left out of the text. For example, 90061 gives 1 day with 3661 seconds left
	/// over, which is 1 hour and 1 minute. The day count is unpadded, while hours and minutes are
	/// padded to two digits, and each is followed by its unit character.
	/// </summary>
	public static string formatCdTimeHaveDay(uint cdSec)
	{
		uint minutes = 0u;
		uint hours = 0u;
		int days = 0;
		days = (int)(cdSec / 86400);
		cdSec = (uint)((long)cdSec - days * 86400L);
		uint seconds = cdSec % 60;
		if (cdSec >= 60)
		{
			minutes = (cdSec - seconds) / 60 % 60;
			if (cdSec >= 3600)
			{
				hours = (cdSec - seconds - minutes * 60) / 3600;
			}
		}
		return string.Format("{0}天{1}时{2}分", days.ToString("D1"), hours.ToString("D2"), minutes.ToString("D2"));
	}

	/// <summary>
	/// second is unsigned, so only 0 takes the -1 branch, here and in getHours and getMins. Other
	/// values are truncated, so 86399 gives 0.
	/// </summary>
	public static int getDay(uint second)
	{
		if (second <= 0)
		{
			return -1;
		}
		int result = (int)(second / 86400);
		return result;
	}

	public static int getHours(uint second)
	{
		if (second <= 0)
		{
			return -1;
		}
		int result = (int)(second / 3600);
		return result;
	}

	public static int getMins(uint second)
	{
		if (second <= 0)
		{
			return -1;
		}
		int result = (int)(second / 60);
		return result;
	}

	/// <summary>
	/// format must hold four unit labels in day, hour, minute, second order. Output starts at the
	/// first nonzero unit and covers at most len units, skipping zero ones: 3605 with len 2 gives
	/// only "1" plus format[1]. A time of 0 yields an empty string.
	/// </summary>
	public static string getTimeSpanStr(long time, string[] format, string errorDesc = "正在加载", int len = 2)
	{
		if (format.Length < 4)
		{
			MyLog.LogError("时间格式不正确！");
			return "时间格式不正确！";
		}
		if (time < 0)
		{
			return errorDesc;
		}
		int days = (int)(time / 86400);
		int hours = (int)(time % 86400 / 3600);
		int minutes = (int)(time % 3600 / 60);
		int seconds = (int)(time % 60);
		int[] values = new int[4] { days, hours, minutes, seconds };
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		for (int i = 0; i < values.Length; i++)
		{
			if (values[i] <= 0)
			{
				continue;
			}
			stringBuilder.AppendFormat("{0}{1}", values[i], format[i]);
			for (int j = 1; i + j < values.Length && j < len; j++)
			{
				if (values[i + j] > 0)
				{
					stringBuilder.AppendFormat("{0}{1}", values[i + j], format[i + j]);
				}
			}
			break;
		}
		string result = stringBuilder.ToString();
		return result;
	}
}
