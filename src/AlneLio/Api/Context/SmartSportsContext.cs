/*
 * Entity Framework Core context over the smart-sports database. Startup registers it per request
 * with the "SmartSports" connection string and calls EnsureCreated on it at start-up, so the
 * twelve DbSet properties here decide which tables a new database gets. Queries must use these
 * property names, several of which drop the entity's type prefix.
 */
using VOL.Entity.DomainModels.DalbeNor;
using AlneLio.Api.SmartSportsEntitys;

namespace AlneLio.Api.Context
{
    public class SmartSportsContext : DbContext
    {
        public SmartSportsContext(DbContextOptions<SmartSportsContext> options) : base(options)
        {
        }

        public DbSet<XW_Device> XW_Device { get; set; }
        public DbSet<XW_ProjectMode> XW_ProjectMode { get; set; }
        public DbSet<XW_TestingProject> XW_TestingProject { get; set; }
        public DbSet<XW_SportsTestData> XW_SportsTestData { get; set; }
        public DbSet<XW_TrainStudents> XW_TrainStudents { get; set; }
        public DbSet<S_School> School { get; set; }
        public DbSet<S_Student> Student { get; set; }
        public DbSet<S_Class> Class { get; set; }
        public DbSet<S_Grade> Grade { get; set; }
        public DbSet<S_SchoolAssocGrade> SchoolAssocGrade { get; set; }
        public DbSet<N_HealthStandards> HealthStandards { get; set; }
        public DbSet<N_SportsTestValue> SportsTestValue { get; set; }
    }
}
