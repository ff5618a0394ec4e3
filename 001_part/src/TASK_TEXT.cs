public enum TASK_TEXT
{
}
