/*
 * Converts number text such as '2to5 9' into an IntList and back into compact range text.
 * ConvertStrToList normalizes range words, splits the text on whitespace and passes range tokens
 * to GetNum_ToCase, which expands them in either direction. Bad input is passed to
 * MessageBoxEx.Show and gives a false return. RearrangeListToText parses the text and removes
 * duplicates. When more than two values remain, GenerateNumberList folds consecutive runs into
 * 'AtoB' pieces.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Int32‚ÌƒpƒbƒNƒNƒ‰ƒX
	/// | •û–@   ‚P               | •û–@‚Q									|
	/// |[ ]2..5 9 14 20 26..28 | ConvertStrToList(str, ref dataList) : bool	|
	/// |ˆê‚Â‚¸‚‚Å/‚Åæ“ª‚Æ–––ö‚ð’Ç‰Á‚¹‚¸‚ÉŽg—p*/
	///</summary>
	public class ParserInt32
	{
		public ParserInt32()
		{
		}

		/// <summary>
		/// Values are appended to the caller's list, so any values already in it stay and also
		/// count toward the non-empty check.
		/// </summary>
		public static bool ConvertStrToList(string str, ref IntList dataList)
		{
			Regex spaces  = new Regex(@"\s");	//‹ó”’‚Ì©“®ŠÔˆø‚«
			Regex Int32Num = new Regex(@"^[0-9]+$");	//’Pˆê”ÍˆÍ‚Ì”(0‚©‚ç9)
			Regex toCase   = new Regex(@"To|to|TO|~");//To‚ÌÚ‘±Œê’u‚«Š·‚¦
			str = str.Trim();
			// Every To, TO, to or ~ becomes 'to', and the two Replace calls then pull neighbouring
			// spaces into it, so '4 To 7 9' becomes '4to7 9'.
			str = toCase.Replace(str, "to");//‘å•¶Žš‚ðs‚¤@4..7~9 130
			str = str.Replace(" t", "t");//Toˆ—‚»‚Ì‚P
			str = str.Replace("o ", "o");//Toˆ—‚»‚Ì‚Q
			int value;
			if(spaces.IsMatch(str))
			{
				/// ‹ó”’Š±‚Ü‚ê‚Ì•¶Žšˆ—
				string[] space = spaces.Split(str);
				for(int i = 0; i < space.Length; i++)
				{
					space[i] = space[i].Replace(" ", "");
					if(space[i] == string.Empty || " " == space[i])
					{
						continue;
					}

					// Tokens that are neither a range nor plain digits, such as '-3', are skipped
					// here without failing.
					if(toCase.IsMatch(space[i]))
					{
						if(!GetNum_ToCase(space[i], ref dataList))
						{
							return false;
						}
					}
					else if(Int32Num.IsMatch(space[i]))
					{
						// Digit runs beyond the Int32 range show a message and return false.
						int num;
						if(!Int32.TryParse(space[i], out num))
						{
							MessageBoxEx.Show("Non intiger value exists.", "Parsing Error");
							return false;
						}
						dataList.Add(num);
					}
				}
				/// ”z—ñ’·‚ÉUŽ¯‚è”ˆÈ‰º‚Ì‚Æ‚«‚Íƒ‚ƒGƒ‰[Ž¦‚·
				if(dataList.Count <= 0)
				{
					MessageBoxEx.Show("Selected axis number does not exist.", "Parsing Error");
					return false;
				}
				return true;
			}
			else if(Int32Num.IsMatch(str) && Int32.TryParse(str, out value))
			{
				/// ‹ó”’Š±‚Ü‚ê‚È‚¢”’l
				dataList.Add(value);
				return true;
			}
			else if(toCase.IsMatch(str))
			{
				/// ‹ó”’Š±‚Ü‚ê‚È‚¢”’lTo”’l
				return GetNum_ToCase(str, ref dataList);
			}
			else
			{
				// Reached by empty input and by any single token that is not digits within the
				// Int32 range or a range.
				MessageBoxEx.Show("Non intiger value exists.", "Parsing Error");	// ÝŒv‚Šî€ó‚¯ÈŠOæ—ªŽž‚Ìƒƒbƒ
				return false;
			}
		}

		private static bool GetNum_ToCase(string str, ref IntList dataList)
		{
			Regex Int32Num = new Regex(@"^[0-9]+$");	//’Pˆê”ÍˆÍ‚Ì”(0‚©‚ç9)
			Regex toCase   = new Regex(@"To|to|TO");//To‚ÌÚ‘±Œê’u‚«Š·‚¦

			/// To‚ÌŠi”[
			string [] space = toCase.Split(str);
			/// •M‹îÀ•W‚ÌŠi”[
			int fstNum, sndNum;
			// The toCase match guarantees at least two parts, and only the first two are used. An
			// empty side, as in '5to', fails the digit pattern.
			if(!Int32Num.IsMatch(space[0]) || !Int32Num.IsMatch(space[1]) ||
				!Int32.TryParse(space[0], out fstNum) || !Int32.TryParse(space[1], out sndNum))
			{
				MessageBoxEx.Show(string.Format("Non intiger value exists. : {0}, {1}", space[0], space[1]), "Parsing Error");
				return false;
			}

			/// ––”ö‚ª8ToW‚Æ‚©5To0‚Ì‚Æ‚«‚Ì“®ì‚ðŒöd‚Ì‚Æ‚«‚ÆŠÔˆø‚«ˆ«‚µ‚·‚é‚½‚ß‚É•ª‚¯‚Ä‚¢‚é
			/// •W€‚Å“o˜^‚·‚é‘¤‚Í¬‚³‚¢”‚©‚ç‘å‚«‚È”‚Ö“o˜^‚³‚¹‚é
			if(fstNum <= sndNum)
			{
				// '2to5' adds 2,3,4,5 and '5to5' adds only 5. The else branch counts down, so
				// '3to1' adds 3,2,1.
				for(int i = fstNum; i <= sndNum; i++)
				{
					dataList.Add(i);
				}
			}
			else
			{
				for(int i = fstNum; i >= sndNum; i--)
				{
					dataList.Add(i);
				}
			}
			return true;
		}

		public static string RearrangeListToText(string str, bool isSorting)
		{
			string retStr = string.Empty;
			IntList dataList = new IntList();
			ConvertStrToList(str, ref dataList);

			/// ‹¸‚Ì“WŠJ‚·‚é‚Æ“¯‚¶”Žš‚ª‚ ‚é‚Æ”Û‚¦‚È‚¢‚Ì‚ÌÁ‹Ž
            Hashtable ht = new Hashtable(dataList.Count);

            // A repeated value is removed, and i steps back so the element that moved into slot i
            // is checked next. The first occurrence is kept, so '3 1to4' gives 3 1 2 4.
            for (int i = 0; i < dataList.Count; i++)
            {
                if (ht.Contains(dataList[i]))
                {
                    dataList.RemoveAt(i);
                    --i;
                }
                else
                {
    				ht.Add(dataList[i], null);
                }
            }

			// Two or fewer values are only joined with spaces, so 4 and 5 stay '4 5'.
			if(dataList.Count > 2)
			{
				retStr += GenerateNumberList(dataList, isSorting);
			}
			else
			{
				for(int i = 0; i < dataList.Count; i++)
				{
					retStr += " " + dataList[i];
				}
			}
			
			return retStr.Trim();
		}

		private static string GenerateNumberList(IntList dataList, bool isSorting)
		{
			string retStr = string.Empty;
			/// ˆê‚Â‚Ü‚¤‘±‚«‚Ì”Žš‚Ì¸‡‚ÉƒŠƒXƒg‚ª•À‚ñ‚Å‚¢‚È‚¢ê‡‚ÍƒŠƒXƒg‚ðƒ\[ƒg‚·‚é
			if(isSorting)
			{
				dataList.Sort();
			}
			IntList subA = new IntList();	//¡ŒÄ‚®Žž‚Ìˆø‚«”
    		// subA holds the step between neighbours, and a step of +1 or -1 extends the current
    		// run, so descending 5 4 3 gives '5to3'.
    		for(int i = 0; i < dataList.Count - 1; i++)
			{
				//	ÅŒã‚Ü‚ÅŽæ‚Á‚½‚çˆø‚«‚·‚®
				subA.Add(dataList[i+1] - dataList[i]);
			}
    		int fstNum = dataList[0];	//”Ô†”z—ñ‚Ì‚P—ñò,æ“ª‚Ì’l‚©‚çÄ‚éA‚Í‚Ì
			int sndNum = dataList[0];	//”Ô†”z—ñ‚Ì‚P—ñò,––”ö‚Ì’l‚Ü‚ÅÄ‚é

			// Sorted values 2 3 4 5 9 14 20 26 27 28 have the steps 1 1 1 4 5 6 6 1 1 and give
			// '2to5 9 14 20 26to28'. Each non-unit step closes fstNum..sndNum and starts a new run
			// at the next value.
			for(int i = 0; i < subA.Count; i++)
			{
				if(System.Math.Abs(subA[i]) == 1)
				{
					sndNum = dataList[i+1];
				}
				if(System.Math.Abs(subA[i]) != 1 || i == subA.Count - 1)
				{
					/// fstNum == sndNum (’Pˆê”) ‚ÉŠ‡ŒÊ‚ðŽæ‚é‚Æ•¶Žš‚ª‘‚¦
					if(fstNum != sndNum)
					{
						retStr += string.Format(" {0}to{1}", fstNum, sndNum);
					}
					else
					{
						retStr += string.Format(" {0}", fstNum);
					}
					if(i <= subA.Count - 1)
					{
						/// ‹l‚ß•û‚Ì’Ç‰Á‚Ö
						fstNum = dataList[i + 1];
						sndNum = dataList[i + 1];
					}
					// A final non-unit step only loads the last value as a new start, so it is
					// written here: 1 2 5 gives '1to2 5'.
					if(System.Math.Abs(subA[i]) != 1 && i == subA.Count - 1)
					{
						/// sg‚Ì—á OD16 17 2 1
						retStr += string.Format(" {0}", dataList[i+1]);
					}
				}
			}
			return retStr.Trim();
		}
	}
}
