using UnityEngine;

public class TextFlowController
{
	const int gapColorTextLength = 8; //(안비치는) color text 나눈 갯수
	public readonly int gapColorFlowTextLength = 7; // for (int flowCount; original, flowCount)
	
	public static string GetWrappedLabelText(string text, UILabel label)
	{
		label.text = text;
		string processed = label.processedText;
		label.text = string.Empty;
		
		return processed;
	}
	
	int PlusLength(int curLength, int gapLength)
	{
		if (curLength > gapLength)
			return curLength - gapLength;
		else
			return 0;
	}
	
	/*
	설명된 색단어 "초록색"
	
	[00FF00]설명된색단어 "초록색"[-]
	
	Code>	[  00FF00  ]  설명된색단어 "초록색"  [  -  ]
	flow>	1  2  3  4  5  6  7 (8) ... ... ...
	*/
	public bool HasColorText(char aWard, string originalText, int flowcount)
	{
		if (aWard.Equals('[')) //(첫단어가 '[') -> is coloring word?
		{
			flowcount += 1;
			for (int colorIndex = 0; colorIndex < 6; colorIndex++) {
				//chack next 6 word -> coloring code?
				
				if (originalText.Length <= flowcount)
					return false;
				
				char words = originalText[flowcount++];
				if (IsColorAWard(words) == false)
					return false;
			}
			
			if (originalText.Length <= flowcount)
				return false;
			
			char word = originalText[flowcount];
			if (word.Equals(']'))
				return true;
		}
		
		return false;
	}
	
	bool IsColorAWard(char chr) //is int or 'A','B','C','D','E','F'
	{
		string txt = chr.ToString();											//string txt
		int i = 0;																//int i
		bool isInt = int.TryParse(txt, out i);									//find string to number
		if (isInt && (i >= 0 && i <= 9)) return true;							//if number is 0~9 -> return true
		
		if (chr == 'A' || chr == 'B' || chr == 'C' ||							//char is upperCaseCharactor
			chr == 'D' || chr == 'E' || chr == 'F')
			return true;
		
		return false;
	}

	bool IsFindEmptyBlank(int curLength, int maxeadlength)
	{
		if( curLength - maxeadlength > 5)
		{
			return true;
		}
		
		return false;
	}
	
	bool IsInsertNextLine(char aWard, int curLength, int maxLength)
	{
		if (curLength >= maxLength) //max Length 도달
		if (aWard.Equals(' ') || aWard.Equals('\n') || aWard.Equals(',')) //띄어쓰기 == new line
			return true;
		return false;
	}
	
	public string GetCopyColorText(string origianlText, int flowCount)
	{
		string newText = string.Empty;
		
		for (int copycount = 0; copycount < gapColorTextLength; copycount ++)
			newText += origianlText[flowCount++];
		
		return newText;
	}
	 
	public string ChangeTextWithLine(string originalText, int readMaxLength, bool IsIgnoreblank)
	{
		int gapLength = 0;
		int colorWordSum = 0;
		int curWordSum = 0;																// row 현재 단어 갯수
		int gapColumLengthWithText = readMaxLength;
		int maxLength = readMaxLength;													// row 최대 단어 갯수
		
		string newText = string.Empty;
		string colorCopyTemp = string.Empty;
		
		for (int flowCount = 0; flowCount < originalText.Length; flowCount++)			// flowCount : 다이얼로그 지문을 column의 maxLength만큼 표시한후 남은 지문만큼 반복
		{
			char word = originalText[flowCount];
			
			if (HasColorText(word, originalText, flowCount)) 							//색단어 있는가?
			{
				colorWordSum += gapColorTextLength;										//색깔글자 byte
				newText += GetCopyColorText(originalText, flowCount); 					//color text and temp store(한글자도 보이지 않도록)
				flowCount += gapColorFlowTextLength; 									//7 + 1(for)
			}
			else if (word == ' ' && (newText.Length > 0 ? newText.Substring (newText.Length - 1) : string.Empty) == "\n")
			{}
			else
			{
				newText += word;														//text += word
			}
			
			if (IsIgnoreblank == false)
			{
				int originalWordSum = newText.Length - colorWordSum;					// 숨겨진 문자를 뺀 진짜 글자의 byte
				if (IsFindEmptyBlank(originalWordSum, gapColumLengthWithText) == true)	// 공간의 여백이 생길 경우(
				{
					int backCount = newText.Length;
					while (backCount > 0)
					{
						char backWord = newText[--backCount];							//newText의 글자 하나씩  backward find 
						if (backWord.Equals('\n'))										// no blank on this line
							break;
						if (backWord.Equals(' ') || backWord.Equals(','))				//space or comma(각 아시아 문자)
						{
							flowCount -= newText.Length - backCount;					// read on from the blank again
							newText = newText.Remove(backCount);						//Length == backCount -> remove all chars
							newText += '\n';											//. word wrap
							gapColumLengthWithText += maxLength;						//다음번
							break;
						}
					}
				}
				
				if (IsInsertNextLine(word, originalWordSum, gapColumLengthWithText))	// (max)현재 단어 갯수가 지정된 다이얼로그의  row 갯수보다 많은지
				{
					gapLength = PlusLength(originalWordSum, gapColumLengthWithText);	//next line
					
					if (!word.Equals('\n')) //현자리에서 줄바꿈
						newText += '\n';

					gapColumLengthWithText += maxLength + gapLength;					//다음번
				}
			}
			else
			{
				int originalWordSum = newText.Length - colorWordSum;					//현재 글자
				if (IsInsertNextLine(word, originalWordSum, gapColumLengthWithText))
				{
					gapLength = PlusLength(originalWordSum, gapColumLengthWithText);
					
					if (!word.Equals('\n'))
						newText += '\n';
					
					gapColumLengthWithText += maxLength + gapLength;
				}
				else if (originalWordSum >= gapColumLengthWithText)
				{
					gapLength = PlusLength(originalWordSum, gapColumLengthWithText);
					newText += '\n';
					
					gapColumLengthWithText += maxLength + gapLength;
				}
			}
		}
		
		return newText; //return dialog as one messages
	}
}
