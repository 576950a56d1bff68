// 언어별 문자열 도우미
public static class LanguageUtil
{
    const int NICK_MIN_LENGTH = 2;      // 닉네임 길이 제한 (선택한 값)
    const int NICK_MAX_LENGTH = 12;

    // 닉네임으로 쓸 수 있는지: 길이 제한 안의 글자/숫자만 (공백, 기호 불가)
    public static bool CheckLimitString(string text)
    {
        if (string.IsNullOrEmpty(text) || text.Length < NICK_MIN_LENGTH || text.Length > NICK_MAX_LENGTH)
        {
            return false;
        }
        for (int i = 0; i < text.Length; i++)
        {
            if (!char.IsLetterOrDigit(text[i]))
            {
                return false;
            }
        }
        return true;
    }

    // "채굴소 [number_mine]" 처럼 자리표시가 있으면 번호로 바꾸고, 없으면 뒤에 번호를 붙인다
    public static string NumberMine(string text, int number)
    {
        if (text == null)
        {
            return number.ToString();
        }
        return text.Contains("[number_mine]") ? text.Replace("[number_mine]", number.ToString()) : text + " " + number;
    }
}
