-- Stand-in for the MES server's accounts: the users that the project's connect strings name,
-- with the passwords written there, each allowed the one database "mes".
DELETE FROM mysql.global_priv WHERE User = '';
FLUSH PRIVILEGES;
CREATE USER IF NOT EXISTS 'GHT_MES'@'%' IDENTIFIED BY '<db-password>';
CREATE USER IF NOT EXISTS 'xmmes'@'%' IDENTIFIED BY '<log-db-password>';
CREATE USER IF NOT EXISTS '<db_user>'@'%' IDENTIFIED BY '<db_password>';
CREATE USER IF NOT EXISTS '<user_100003>'@'%' IDENTIFIED BY '<password_100003>';
CREATE USER IF NOT EXISTS '<user_100004>'@'%' IDENTIFIED BY '<password_100004>';
CREATE USER IF NOT EXISTS '<user_278575>'@'%' IDENTIFIED BY '<password_278575>';
CREATE USER IF NOT EXISTS '<user_1033630>'@'%' IDENTIFIED BY '<password_1033630>';
CREATE USER IF NOT EXISTS '<user_1701596>'@'%' IDENTIFIED BY '<password_1701596>';
GRANT ALL ON mes.* TO 'GHT_MES'@'%';
GRANT ALL ON mes.* TO 'xmmes'@'%';
GRANT ALL ON mes.* TO '<db_user>'@'%';
GRANT ALL ON mes.* TO '<user_100003>'@'%';
GRANT ALL ON mes.* TO '<user_100004>'@'%';
GRANT ALL ON mes.* TO '<user_278575>'@'%';
GRANT ALL ON mes.* TO '<user_1033630>'@'%';
GRANT ALL ON mes.* TO '<user_1701596>'@'%';
