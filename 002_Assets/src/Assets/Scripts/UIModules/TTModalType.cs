public enum TTModalType
{
  ok,
  okcancel
}

public enum TTModalResult
{
  ok,
  cancel
}
