public enum TTLoginType
{
	Facebook
}
