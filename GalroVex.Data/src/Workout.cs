/*
 * Represents one workout as either a Single activity or a Group of activity copies that GroupRules
 * allows together. A Group keeps its copies ordered by GroupRules precedence, so Primary is always
 * the first copy. TryJoin and Exclude build new workouts and never change an existing one.
 */
using GalroVex.Model;

namespace GalroVex.Data;

public abstract record Workout {
    public sealed record Single(Activity Activity) : Workout {
        public override IReadOnlyList<Activity> Copies => [Activity];
    }

    public sealed record Group : Workout {
        public override IReadOnlyList<Activity> Copies { get; }

        private Group(IEnumerable<Activity> copies) {
            // Sorting here means every Group, including one made by Exclude, lists its copies in
            // precedence order.
            Copies = copies.OrderBy(c => GroupRules.GetPrecedence(c)).ToList();
        }

        public static Group? TryFrom(IReadOnlyList<Activity> copies) {
            return GroupRules.CanGroup(copies) ? new Group(copies) : null;
        }

        public Workout Exclude(Activity act) {
            var copies = Copies.Where(c => c.Id != act.Id).ToList();
            // With three copies, excluding one leaves a two-copy Group. With two copies, it leaves
            // a Single.
            return copies.Count != 1 ? new Group(copies) : new Single(copies[0]);
        }

        /// <summary>
        /// Replaces the record's generated equality, which would compare the Copies list by
        /// reference, with an ordered comparison of each copy.
        /// </summary>
        public bool Equals(Group? other) {
            return other is not null && Copies.SequenceEqual(other.Copies);
        }

        public override int GetHashCode() {
            // Folds every copy into the hash in order, which keeps it consistent with Equals.
            return Copies.Aggregate(0, (hash, c) => HashCode.Combine(hash, c));
        }
    }

    /// <summary>
    /// The private constructor means Single and Group are the only kinds of Workout.
    /// </summary>
    private Workout() { }

    public abstract IReadOnlyList<Activity> Copies { get; }
    public Activity Primary => Copies[0];

    public Group? TryJoin(Activity act) {
        // Returns null when GroupRules refuses the current copies plus act.
        return Group.TryFrom([..Copies, act]);
    }
}
