namespace Velnetia.Suit.Entity
{
    /// <summary>
    /// Values rise with rank from 0 to 4, matching seniority.
    /// </summary>
    public enum Grade
    {
        Grade_弟子 = 0,//弟子

        Grade_执事 = 1, //执事

        Grade_长老 = 2, //长老

        Grade_宗主 = 3, //宗主

        Grade_盟主 = 4	//盟主
    }
}
