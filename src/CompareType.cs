/// <summary>
/// Static three-way comparers for sorting, where a negative result puts lhs first. For int, float,
/// long and bool the larger value (true for bool) leads, so those orders are descending. The
/// two-argument JobType overload orders enum values ascending, and the string overload passes
/// string.Compare through, so its result need not be -1 or 1. The longer JobType and
/// MonsterUtilType overloads rank chosen values ahead of the rest.
/// </summary>
public class CompareType
{
    public static int CompareValue(int lhs, int rhs)
    {
        // Example: CompareValue(2, 5) returns 1, so 5 sorts before 2; NaN floats fail both tests
        // and compare equal.
        if (lhs < rhs) {
            return 1;
        } else if (lhs > rhs) {
            return -1;
        }
        return 0;
    }

    public static int CompareValue(float lhs, float rhs)
    {
        if (lhs < rhs) {
            return 1;
        } else if (lhs > rhs) {
            return -1;
        }
        return 0;
    }

    public static int CompareValue(long lhs, long rhs)
    {
        if (lhs < rhs) {
            return 1;
        } else if (lhs > rhs) {
            return -1;
        }
        return 0;
    }

    public static int CompareValue(bool lhs, bool rhs)
    {
        if (lhs == false && rhs == true) {
            return 1;
        } else if (lhs == true && rhs == false) {
            return -1;
        }
        return 0;
    }

    public static int CompareValue(string lhs, string rhs)
    {
        int retValue = string.Compare(lhs, rhs);

        return retValue;
    }

    public static int CompareValue(JobType lhs, JobType rhs)
    {
        if (lhs < rhs) {
            return -1;
        } else if (lhs > rhs) {
            return 1;
        }

        return 0;
    }

    public static int CompareValue(JobType lhs, JobType rhs, JobType first, JobType second, JobType third)
    {
        JobType l = lhs;
        JobType r = rhs;

        // Example with first as A: (A, B) gives -1 and (second, third) gives -1, but (second,
        // second) or two unlisted values give 0.
        if (l == first && r != first) {
            return -1;
        } else if (l != first && r == first) {
            return 1;
        } else if (l == second && r == third) {
            return -1;
        } else if (l == third && r == second) {
            return 1;
        }

        return 0;
    }

    public static int CompareValue(MonsterUtilType lhs, MonsterUtilType rhs, MonsterUtilType first, MonsterUtilType second)
    {
        // The preferred first use leads, then the second; all other pairs compare equal.
        if (lhs == rhs) {
            return 0;
        } else if (lhs == first || (lhs == second && rhs != first)) {
            return -1;
        } else if (rhs == first || rhs == second) {
            return 1;
        }

        return 0;
    }
}
